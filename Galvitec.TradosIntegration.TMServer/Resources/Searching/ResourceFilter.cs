/*
 * Holds optional search criteria for resources and turns them into one predicate. Each criterion
 * that is set wraps the previous predicate in a new lambda that ANDs its own test, so unset
 * criteria impose nothing and an empty filter matches everything. WithoutCustomer takes precedence
 * over Customer: when it is true, only resources for which IsAnyCustomer holds pass, and Customer
 * is ignored.
 */
using System;

namespace Galvitec.TradosIntegration.TMServer.Resources.Searching
{
    public class ResourceFilter
    {
        public string Customer { get; set; }

        public string Name { get; set; }

        public string SourceLanguage { get; set; }

        public string TargetLanguage { get; set; }

        public ResourceType ResourceType { get; set; }

        public bool WithoutCustomer { get; set; }

        /// <summary>
        /// Which tests exist is fixed when this runs, but the lambdas read the properties when
        /// invoked. Changing, say, Name after building the predicate changes the value it compares
        /// against.
        /// </summary>
        public Func<Resource, bool> ToPredicate()
        {
            Func<Resource, bool> resourcePredicate = (resource) => true; // at the beginning true predicate
            
            if (WithoutCustomer)
            {
                resourcePredicate = (resource) => resource.IsAnyCustomer();
            }
            else if (Customer != null)
            {
                resourcePredicate = (resource) => resource.Customer == Customer;
            }
            
            if (Name != null)
            {
                // Copying into a local is required: a lambda calling resourcePredicate directly
                // would see its own later reassignment and recurse forever.
                Func<Resource, bool> oldPredicate = resourcePredicate;
                resourcePredicate = (resource) => resource.Name == Name && oldPredicate(resource);
            }
            
            if(SourceLanguage != null)
            {
                Func<Resource, bool> oldPredicate = resourcePredicate;
                resourcePredicate = (resource) => resource.IsSourceLanguageEqualTo(SourceLanguage) && oldPredicate(resource);
            }

            if (TargetLanguage != null)
            {
                Func<Resource, bool> oldPredicate = resourcePredicate;
                resourcePredicate = (resource) => resource.IsTargetLanguageEqualTo(TargetLanguage) && oldPredicate(resource);
            }

            if (ResourceType != null)
            {
                Func<Resource, bool> oldPredicate = resourcePredicate;
                resourcePredicate = (resource) => resource.ResourceType == ResourceType && oldPredicate(resource);
            }

            return resourcePredicate;
        }
    }
}
