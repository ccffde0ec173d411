/*
 * Reads the "tm" subfolder of a path with a single resource reader that matches the translation
 * memory file extension and builds translation memory assemblers.
 */
using System.Collections.Generic;

namespace Galvitec.TradosIntegration.TMServer.Resources.Loading
{
    internal class TranslationMemoryDirectoryReader : AbstractDirectoryReader
    {
        public TranslationMemoryDirectoryReader(string path) : base(path, "tm")
        {
        }

        protected override IEnumerable<IResourceReader> CreateChildrenReaders(string path)
        {
            yield return new ResourceReader(path, ResourceType.TranslationMemory.FileExtension, ResourceFactory.CreateTranslationMemoryAssemblerForPath);
        }
    }
}
