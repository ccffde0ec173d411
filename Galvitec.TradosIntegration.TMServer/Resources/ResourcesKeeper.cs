/*
 * Keeps the in-memory index of resources keyed by GUID in a concurrent dictionary shared by every
 * service call, and routes lookups, description changes and removals through it.
 */
using Galvitec.TradosIntegration.TMServer.Exceptions;
using Galvitec.TradosIntegration.TMServer.Resources.Searching;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System;

namespace Galvitec.TradosIntegration.TMServer.Resources
{
    public class ResourcesKeeper
    {
        private ConcurrentDictionary<string, Resource> resources;

        public ResourcesKeeper(ConcurrentDictionary<string, Resource> resources)
        {
            this.resources = resources;
        }

        public void AddResource(Resource resource)
        {
            // The indexer adds or replaces, so a second resource with the same GUID overwrites the
            // first.
            resources[resource.Guid] = resource;
        }

        public IEnumerable<Resource> List(ResourceFilter filter)
        {
            // Values is a snapshot taken now, but the filter runs only when the result is
            // enumerated.
            return resources.Values.Where(filter.ToPredicate());
        }

        public void ChangeResourceDescription(string guid, string newDescription)
        {
            var resourceToChangeDescription = GetByGuid(guid);
            if (resourceToChangeDescription != null)
            {
                resourceToChangeDescription.ChangeDescription(newDescription);
            }
        }

        public Resource GetByGuid(string guid)
        {
            // A null guid makes TryGetValue throw ArgumentNullException.
            if (resources.TryGetValue(guid, out Resource resource))
            {
                return resource;
            }
            return null;
        }

        public string GetResourcePath(string guid)
        {
            var resource = GetByGuid(guid);
            if (resource == null)
            {
                throw new ResourceNotFoundException($"Resource with guid: {guid} was not found.");
            }
            return resource.FullPath();
        }

        public void RemoveByGuid(string guid)
        {
            var resourceToRemove = GetByGuid(guid);
            if (resourceToRemove != null)
            {
                // Files are removed before the index entry, so if Remove throws, the resource
                // stays listed.
                resourceToRemove.Remove();
                resources.TryRemove(guid, out resourceToRemove);
            }
        }
    }
}
