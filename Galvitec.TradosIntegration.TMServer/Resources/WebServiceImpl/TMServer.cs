/*
 * Implements the web service for managing translation memories and term bases. Local ones go
 * through ResourceService.Instance; external ones go through server adapters built per call from
 * the request's URL and credentials. Every operation except listMTEngines first checks the request
 * token against the configuration and throws when it is rejected. External TMs use
 * TranslationMemoryServerAdapter, while TBs use MultiTermServerAdapter, which is disconnected in a
 * finally block. Results are converted to service types through ResourceMapper.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.TMServer.Resources.Searching;
using Galvitec.TradosIntegration.TMServer.Resources.WebService;

namespace Galvitec.TradosIntegration.TMServer.Resources.WebServiceImpl
{
    public class TMServer : ITMServer
    {
        /// <summary>
        /// Creates a local resource and returns its GUID. A TM may start empty or be seeded with
        /// content, but a TB must be given content.
        /// </summary>
        public CreateResourceResponse createResource(CreateResourceRequest request)
        {
            ValidateRequest(request);

            WebService.ResourceDescriptor descriptor = request.Resource;
            string guid;

            switch (descriptor.ResourceType)
            {
                case WebService.ResourceType.TM:
                    // A null or zero-length array counts as no content, so the overload without
                    // initial content is used.
                    if (!isInitialContentPresent(request.InitialContent))
                    {
                        guid = ResourceService.Instance.CreateTranslationMemory(
                            descriptor.Name,
                            descriptor.Customer,
                            descriptor.SourceLang,
                            descriptor.TargetLang,
                            descriptor.Description
                        );
                    }
                    else
                    {
                        guid = ResourceService.Instance.CreateTranslationMemory(
                            descriptor.Name,
                            descriptor.Customer,
                            descriptor.SourceLang,
                            descriptor.TargetLang,
                            descriptor.Description,
                            request.InitialContent
                        );
                    }
                    break;
                case WebService.ResourceType.TB:
                    if (isInitialContentPresent(request.InitialContent))
                    {
                        guid = ResourceService.Instance.CreateTermBase(
                            descriptor.Name,
                            descriptor.Customer,
                            new List<string>(descriptor.Languages),
                            descriptor.Description,
                            request.InitialContent
                        );
                    }
                    else
                    {
                        // Term bases can only be created from supplied content; no empty variant
                        // is called.
                        throw new Exception("Cannot create empty TB");
                    }
                    break;
                default:
                    throw new Exception("Not recognized resource type:" + descriptor.ResourceType);
            }

            return new CreateResourceResponse
            {
                GUID = guid,
            };
        }

        private bool isInitialContentPresent(byte[] initialContent)
        {
            return initialContent != null && initialContent.Length > 0;
        }

        /// <summary>
        /// Lists local resources matching the request. With several requested types, the one filter
        /// is reused, its ResourceType is overwritten per type, and the results are concatenated; a
        /// type listed twice contributes its resources twice.
        /// </summary>
        public ListResourceResponse listResources(ListResourceRequest request)
        {
            ValidateRequest(request);
            List<Resource> resources = new List<Resource>();

            // WithoutCustomer is never set here, so a null Customer applies no customer
            // restriction at all.
            ResourceFilter filter = CreateFilter(request, withCustomer: true);

            if (request.ResourceType != null && request.ResourceType.Length > 0)
            {
                foreach (WebService.ResourceType resType in request.ResourceType)
                {
                    filter.ResourceType = ResourceMapper.mapResourceType(resType);
                    resources.AddRange(ResourceService.Instance.ListResources(filter));
                }
            }
            else
            {
                // With no types requested, the filter has no ResourceType and every type matches
                // in a single query.
                resources = ResourceService.Instance.ListResources(filter);
            }

            return new ListResourceResponse
            {
                Resources = resources.Select(ResourceMapper.mapResource).ToArray()
            };
        }

        /// <summary>
        /// Reports configured machine translation engines without a token check, each marked as not
        /// default.
        /// </summary>
        public ListMTEnginesResponse listMTEngines()
        {
            return new ListMTEnginesResponse
            {
                MTEngines = MtEnginesConfigurationSingleton.Instance.MtEnginesConfiguration.MtEngines.Select(engine =>
                new MTEngine
                {
                    externalId = engine.Id,
                    name = engine.Name,
                    defaultMT = false
                }).ToArray()
            };
        }

        public void removeResource(RemoveResourceRequest request)
        {
            ValidateRequest(request);
            ResourceService.Instance.Remove(request.GUID);
        }

        /// <summary>
        /// Reads the whole resource file into memory and returns it with its file name, including
        /// the extension.
        /// </summary>
        public DownloadResourceResponse downloadResource(DownloadResourceRequest request)
        {
            ValidateRequest(request);
            string path = ResourceService.Instance.GetResourcePath(request.GUID);
            string name = Path.GetFileName(path);

            return new DownloadResourceResponse
            {
                InitialContent = File.ReadAllBytes(path),
                Name = name
            };
        }

        /// <summary>
        /// Lists resources on an external server; a null or empty type list means both TMs and TBs
        /// are queried.
        /// </summary>
        public ListExternalResourceResponse listExternalResources(ListExternalResourceRequest request)
        {
            List<Resource> resources = new List<Resource>();
            ValidateRequest(request);

            if ((request.ResourceType == null)
                || (request.ResourceType.Length == 0)
                || request.ResourceType.Contains(WebService.ResourceType.TM))
            {
                TranslationMemoryServerAdapter tmServer =
                    new TranslationMemoryServerAdapter(
                        request.serverUrl,
                        request.userName,
                        request.password);

                resources.AddRange(tmServer.ListResources(CreateFilter(request, withCustomer: true)));
            }

            if ((request.ResourceType == null)
                || (request.ResourceType.Length == 0)
                || request.ResourceType.Contains(WebService.ResourceType.TB))
            {
                // Starts as null so the finally block only disconnects when the constructor
                // succeeded.
                MultiTermServerAdapter multiTermServer = null;
                try
                {
                    multiTermServer = new MultiTermServerAdapter(
                        request.serverUrl,
                        request.userName,
                        request.password);
                    // Unlike the TM query, the term base query carries no customer criterion.
                    resources.AddRange(multiTermServer.ListResources(CreateFilter(request, withCustomer: false)));
                }
                finally
                {
                    if (multiTermServer != null)
                        multiTermServer.Disconnect();
                }
            }

            return new ListExternalResourceResponse
            {
                Resources = resources.Select(resource => ResourceMapper.mapResource(resource))
                .ToArray()
            };
        }

        public DownloadExternalTMResponse downloadExternalTM(DownloadExternalTMRequest request)
        {
            ValidateRequest(request);
            TranslationMemoryServerAdapter tmServer = new TranslationMemoryServerAdapter(request.serverUrl, request.userName, request.password);
            // new Guid throws FormatException for a malformed GUID string before any download
            // starts.
            return tmServer.Download(new Guid(request.GUID), request.SourceLang, request.TargetLang);
        }

        public DownloadExternalTBResponse downloadExternalTB(DownloadExternalTBRequest request)
        {
            ValidateRequest(request);
            MultiTermServerAdapter multiTermServer = null;
            try
            {
                multiTermServer = new MultiTermServerAdapter(request.serverUrl, request.userName, request.password);
                return multiTermServer.Download(request.name);
            }
            finally
            {
                if (multiTermServer != null)
                    multiTermServer.Disconnect();
            }
        }

        /// <summary>
        /// Creates an empty TM on the external server and then uploads content into it only when
        /// non-empty content was supplied. It returns the new TM's Id as a string.
        /// </summary>
        public CreateExternalTMResponse createExternalTM(CreateExternalTMRequest request)
        {
            ValidateRequest(request);
            TranslationMemoryServerAdapter tmServer = new TranslationMemoryServerAdapter(request.serverUrl, request.userName, request.password);

            var createdServerTm = tmServer.createEmpty(
                request.Resource.Name,
                request.Resource.Description,
                request.Container, 
                request.Organization, 
                request.Resource.SourceLang, 
                request.Resource.TargetLang);

            if (request.InitialContent != null && request.InitialContent.Length > 0)
            {
                // The upload uses the same language pair the TM was created with.
                tmServer.uploadContent(createdServerTm, request.Resource.SourceLang, request.Resource.TargetLang, request.InitialContent);
            }

            return new CreateExternalTMResponse {
                GUID = createdServerTm.Id.ToString()
            };
        }

        /// <summary>
        /// Called first by each operation that carries a token; on rejection the exception message
        /// includes the token value.
        /// </summary>
        private void ValidateRequest(AuthorizedRequest request)
        {
            if (!ConfigurationSingleton.Instance.ValidateToken(request.Token))
                throw new Exception("Cannot authorize with token " + request.Token);
        }

        /// <summary>
        /// ResourceType is not set here; callers assign it when they filter by type. Passing
        /// withCustomer false drops the customer criterion.
        /// </summary>
        private ResourceFilter CreateFilter(ListResourceRequest request, bool withCustomer)
        {
            return new ResourceFilter
            {
                Customer = withCustomer ? request.Customer : null,
                Name = request.Name,
                SourceLanguage = request.SourceLang,
                TargetLanguage = request.TargetLang
            };
        }
    }
}
