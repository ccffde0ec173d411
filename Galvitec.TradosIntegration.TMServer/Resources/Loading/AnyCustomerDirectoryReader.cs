/*
 * Reads the "any" subfolder of a path with a term base reader and a translation memory reader.
 * Unlike the customer reader, it never calls WithCustomer on the results.
 */
using System.Collections.Generic;

namespace Galvitec.TradosIntegration.TMServer.Resources.Loading
{
    internal class AnyCustomerDirectoryReader : AbstractDirectoryReader
    {
        public AnyCustomerDirectoryReader(string path) : base(path, "any")
        {
        }

        protected override IEnumerable<IResourceReader> CreateChildrenReaders(string path)
        {
            // The yield order puts term bases before translation memories in the collected list.
            yield return new TermBaseDirectoryReader(path);
            yield return new TranslationMemoryDirectoryReader(path);
        }
    }
}
