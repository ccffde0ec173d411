/*
 * Collects the translation memories and term bases inside one customer's folder and stamps each
 * assembler with that customer's name. It is created by the customers root reader, once per
 * customer subfolder.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Galvitec.TradosIntegration.TMServer.Resources.Loading
{
    internal class CustomerDirectoryReader : IResourceReader
    {
        private readonly string path;
        private readonly string customerName;

        public CustomerDirectoryReader(string path)
        {
            this.path = path;
            // The customer name is the last path segment, e.g. a path ending in "customers\foo"
            // yields "foo".
            this.customerName = new DirectoryInfo(path).Name;
        }

        public List<Resource.ResourceAssembler> CollectResources()
        {
            TranslationMemoryDirectoryReader tmReader = new TranslationMemoryDirectoryReader(path);
            TermBaseDirectoryReader tbReader = new TermBaseDirectoryReader(path);

            // Translation memories come first, then term bases, in the returned list.
            var resources = tmReader.CollectResources().Concat(tbReader.CollectResources()).ToList();
            resources.ForEach(resourceAssembler =>
            {
                resourceAssembler.WithCustomer(customerName);
            });

            return resources;
        }
    }
}
