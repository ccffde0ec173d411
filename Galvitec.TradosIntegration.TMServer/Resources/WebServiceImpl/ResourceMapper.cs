/*
 * Converts server resources into web-service descriptors and translates resource types in both
 * directions through one two-way table. mapResource uses the reverse lookup, so a resource whose
 * type has no entry throws instead of producing a descriptor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sdl.LanguagePlatform.TranslationMemoryApi;
using Galvitec.TradosIntegration.TMServer.Resources.WebService;

namespace Galvitec.TradosIntegration.TMServer.Resources.WebServiceImpl
{
    public static class ResourceMapper
    {
        private static Dictionary<WebService.ResourceType, Resources.ResourceType> typeMapping = new Dictionary<WebService.ResourceType, Resources.ResourceType>()
        {
            { WebService.ResourceType.TM, Resources.ResourceType.TranslationMemory},
            { WebService.ResourceType.TB, Resources.ResourceType.TermBase}
        };

        /// <summary>
        /// Built from typeMapping when the class initializes. Static initializers run in textual
        /// order, so typeMapping must stay declared above this line, and its values must stay
        /// distinct or ToDictionary throws.
        /// </summary>
        private static Dictionary<Resources.ResourceType, WebService.ResourceType> reverseTypeMapping = typeMapping.ToDictionary(x => x.Value, x => x.Key);

        public static ResourceDescriptorWithGuid mapResource(Resource res)
        {
            var type = mapResourceType(res.ResourceType);
            if (type == null) throw new Exception("Cannot map resource type:" + res.ResourceType?.ToString());
            var desc = new ResourceDescriptorWithGuid()
            {
                Customer = res.Customer,
                Description = res.Description,
                GUID = res.Guid,
                ResourceType = type.Value,
                Name = res.Name
            };
            // Translation memories get a source and target pair, while term bases get a language
            // list instead. The default branch is reached only if the tables gain a type that has
            // no case here.
            switch (type)
            {
                case WebService.ResourceType.TM:
                    desc.SourceLang = res.SourceLanguage;
                    desc.TargetLang = res.TargetLanguage;
                    break;
                case WebService.ResourceType.TB:
                    // Copies the languages into a new array, so later changes to the resource do
                    // not reach the descriptor.
                    desc.Languages = res.Languages.ToArray();
                    break;
                default: throw new Exception("Cannot map resource type:" + res.ResourceType?.ToString());

            }
            return desc;
        }

        public static Resources.ResourceType mapResourceType(WebService.ResourceType resourceType)
        {
            Resources.ResourceType type;
            // Returns null for any value without an entry, so only TM and TB map.
            return typeMapping.TryGetValue(resourceType, out type) ? type : null;
        }

        public static WebService.ResourceType? mapResourceType(Resources.ResourceType resourceType)
        {
            WebService.ResourceType type;
            return reverseTypeMapping.TryGetValue(resourceType, out type) ? (WebService.ResourceType?)type : null;
        }

    }
}
