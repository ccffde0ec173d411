/*
 * Process-wide entry point for creating, listing, describing, locating and removing resources. The
 * single instance is built on first access to Instance. It loads the saved resources from the
 * configured TMS directory into a concurrent dictionary held by a ResourcesKeeper, then hands that
 * same keeper to the ResourceCreator, so new resources join the set the other methods read. The
 * public methods only forward to the creator or the keeper.
 */
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.TMServer.Resources.Creating;
using Galvitec.TradosIntegration.TMServer.Resources.Loading;
using Galvitec.TradosIntegration.TMServer.Resources.Searching;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;

namespace Galvitec.TradosIntegration.TMServer.Resources
{
    public sealed class ResourceService
    {
        /// <summary>
        /// Lazy&lt;T&gt; built this way is thread-safe, so concurrent first callers share one
        /// initialization; if the initializer throws, that exception is cached and rethrown on each
        /// later access.
        /// </summary>
        private static readonly Lazy<ResourceService> lazyResourceService =
            new Lazy<ResourceService>(InitializeResourceService);

        private readonly ResourcesKeeper resourcesKeeper;

        private readonly ResourceCreator resourceCreator;

        private ResourceService(ResourcesKeeper resourcesKeeper, ResourceCreator resourceCreator)
        {
            this.resourcesKeeper = resourcesKeeper;
            this.resourceCreator = resourceCreator;
        }

        private static ResourceCreator InitializeResourceCreator(ResourcesKeeper resKeeper)
        {
            var tmsDirectory = ConfigurationSingleton.Instance.AgentConfiguration.TmsDirectory;
            var tradosWorker = new TradosWorker();
            return new ResourceCreator(tmsDirectory, tradosWorker, resKeeper);
        }

        private static ResourcesKeeper InitializeResources()
        {
            var resourcesLoader = new ResourceLoader(ConfigurationSingleton.Instance.AgentConfiguration.TmsDirectory);
            return new ResourcesKeeper(new ConcurrentDictionary<string, Resource>(resourcesLoader.LoadResources()));
        }

        private static ResourceService InitializeResourceService()
        {
            var resourcesKeeper = InitializeResources();
            // The keeper is built first because the creator needs it to register what it creates.
            var resourceCreator = InitializeResourceCreator(resourcesKeeper);
            return new ResourceService(resourcesKeeper, resourceCreator);
        }

        public static ResourceService Instance
        {
            get { return lazyResourceService.Value; }
        }

        public string CreateTranslationMemory(string tmName, string customerName,
            string sourceLanguage, string targetLanguage, string description)
        {
            return resourceCreator.CreateTranslationMemory(tmName, customerName, sourceLanguage, targetLanguage, description);
        }

        public string CreateTranslationMemory(string tmName, string customerName,
            string sourceLanguage, string targetLanguage, string description, byte[] content)
        {
            return resourceCreator.CreateTranslationMemory(tmName, customerName, sourceLanguage, targetLanguage, description, content);
        }

        public string CreateTermBase(string tbName, string customerName, List<string> languages, string description, byte[] content)
        {
            return resourceCreator.CreateTermBase(tbName, customerName, languages, description, content);
        }

        public List<Resource> ListResources(ResourceFilter filter)
        {
            // ToList copies the matches, so the returned list does not change when resources are
            // added or removed later.
            return resourcesKeeper.List(filter).ToList();
        }

        public void ChangeResourceDescription(string guid, string newDescription)
        {
            // An unknown GUID is silently ignored here, whereas GetResourcePath throws
            // ResourceNotFoundException for one.
            resourcesKeeper.ChangeResourceDescription(guid, newDescription);
        }

        public string GetResourcePath(string guid)
        {
            return resourcesKeeper.GetResourcePath(guid);
        }

        public void Remove(string guid)
        {
            // Does nothing for an unknown GUID.
            resourcesKeeper.RemoveByGuid(guid);
        }

    }
}
