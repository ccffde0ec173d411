/*
 * Builds the in-memory index of local resources keyed by GUID. It walks the shared "any" folder
 * first and then the "customers" folder under the root, builds each collected assembler into a
 * Resource, and indexes the results by Guid. A missing root yields an empty dictionary rather than
 * an error. When two resources share a GUID, the loader rethrows as a ResourcesLoadingException
 * whose message lists each duplicated GUID with the full paths of all resources carrying it.
 */
using Galvitec.TradosIntegration.TMServer.Exceptions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Galvitec.TradosIntegration.TMServer.Resources.Loading
{
    public class ResourceLoader
    {
        private readonly string rootPath;

        public ResourceLoader(string rootPath)
        {
            this.rootPath = rootPath;
        }

        public Dictionary<string, Resource> LoadResources()
        {
            if (!Directory.Exists(rootPath))
                return new Dictionary<string, Resource>();

            CustomersRootDirectoryReader customersRootDir = new CustomersRootDirectoryReader(rootPath);
            AnyCustomerDirectoryReader anyCustomerDir = new AnyCustomerDirectoryReader(rootPath);

            List<Resource> resources = anyCustomerDir.CollectResources()
                .Concat(customersRootDir.CollectResources())
                .Select(resourceAssembler => resourceAssembler.Build())
                .ToList();

            try
            {
                // ToDictionary throws ArgumentException on the first repeated key; that is the
                // signal used to report duplicates.
                return resources.ToDictionary(resource => resource.Guid);
            }
            catch (ArgumentException ae)
            {
                throw new ResourcesLoadingException(" Error during loading resources by SDL Trados Agent. Following GUIDs are not unique: " + ResourcesWithDuplicatedGuids(resources)
                    + " Probably resources were copied.", ae);
            }
        }

        private string ResourcesWithDuplicatedGuids(IEnumerable<Resource> resources)
        {
            List<string> resourcesWithDuplicatedGuids = resources
                .GroupBy(resource => resource.Guid)
                .Where(resourcesWithTheSameGuid => resourcesWithTheSameGuid.Count() > 1)
                .Select(GuidWithResourcesPaths())
                .ToList();

            // If no group has more than one member, the list is empty and "[]" is returned,
            // because Aggregate without a seed would throw on an empty sequence.
            if (!resourcesWithDuplicatedGuids.Any())
                return "[]";

            // Example: two clashing GUIDs give "[GUID: a resources: [p1, p2], GUID: b resources:
            // [p3, p4]]".
            return "[" + resourcesWithDuplicatedGuids.Aggregate((e1, e2) => e1 + ", " + e2) + "]";
        }

        private static Func<IGrouping<string, Resource>, string> GuidWithResourcesPaths()
        {
            // Each group reaching here has at least two members, so this Aggregate always has
            // input.
            return resourcesWithTheSameGuid => "GUID: " + resourcesWithTheSameGuid.Key + " resources: " + "[" + resourcesWithTheSameGuid.Select(resource => resource.FullPath()).Aggregate((r1, r2) => r1 + ", " + r2) + "]";
        }
    }
}
