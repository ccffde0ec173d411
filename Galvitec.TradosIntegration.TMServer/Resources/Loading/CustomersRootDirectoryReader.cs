/*
 * Reads the "customers" subfolder and creates one customer reader per immediate subdirectory, so
 * each folder name there becomes a customer.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Galvitec.TradosIntegration.TMServer.Resources.Loading
{
    internal class CustomersRootDirectoryReader : AbstractDirectoryReader
    {
        public CustomersRootDirectoryReader(string path) : base(path, "customers")
        {
        }

        protected override IEnumerable<IResourceReader> CreateChildrenReaders(string path)
        {
            // Only direct children are listed, not nested folders, and readers are created lazily
            // as SelectMany consumes them.
            return Directory.EnumerateDirectories(path)
                .Select(specificCustomerFolder => new CustomerDirectoryReader(specificCustomerFolder));
        }
    }
}
