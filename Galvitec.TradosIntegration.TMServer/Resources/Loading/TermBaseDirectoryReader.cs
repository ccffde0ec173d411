/*
 * Reads the "tb" subfolder of a path with a single resource reader that matches the term base file
 * extension and builds term base assemblers.
 */
using System.Collections.Generic;

namespace Galvitec.TradosIntegration.TMServer.Resources.Loading
{
    internal class TermBaseDirectoryReader : AbstractDirectoryReader
    {
        public TermBaseDirectoryReader(string path) : base(path, "tb")
        {
        }

        protected override IEnumerable<IResourceReader> CreateChildrenReaders(string path)
        {
            yield return new ResourceReader(path, ResourceType.TermBase.FileExtension, ResourceFactory.CreateTermBaseAssemblerForPath);
        }
    }
}
