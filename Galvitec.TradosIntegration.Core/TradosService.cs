/*
 * Turns each web-service request into a job for AgentWorkerPool. The job is either run
 * synchronously, with its result cast into the response, or queued, in which case the client polls
 * getProjectStatus. A project is identified by the GUID string in tradosObjectId.extId.
 * StateSingleton resolves that GUID to a project path, and TradosProjectAdapter reads and writes
 * the status, stored result and logs kept for that path. createProjectEnd and getCatAnalysis
 * succeed only once the stored status is Ready. WCF builds a new instance for every call
 * (PerCall), so anything shared between requests lives in static fields and singletons.
 */
using Galvitec.TradosIntegration.Configuration;
using log4net;
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.Threading;
using Galvitec.TradosIntegration.Core.Exposition;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Galvitec.TradosIntegration.Core.Exposition.Concurrency;
using Galvitec.TradosIntegration.Core.Exposition.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Galvitec.TradosIntegration.Core.Exposition.Jobs;
using Galvitec.TradosIntegration.Core.Exposition.Threads;
using Galvitec.TradosIntegration.Core.Exposition.Validation;
using Galvitec.TradosIntegration.Core.Exposition.WebService;
using Galvitec.TradosIntegration.TMServer.Resources;

namespace Galvitec.TradosIntegration.Core
{
    //Implementacja interfejsu TradosService
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.PerCall,
                ConcurrencyMode = ConcurrencyMode.Multiple,
                UseSynchronizationContext = false)]
    public class TradosService : ITradosService
    {
        /// <summary>
        /// Static, because with PerCall each request gets a fresh TradosService and only static
        /// members survive between calls.
        /// </summary>
        private static readonly ILog log;
        /// <summary>
        /// Public prefix of every phrase CreatePhrase returns.
        /// </summary>
        public const string TOKEN_PREFIX = "Token";
        private static Validator Validator;
        /// <summary>
        /// Process-wide semaphore with one slot, used only by generatePackages. It lets one package
        /// generation run at a time across all per-call instances.
        /// </summary>
        private static Semaphore semaphore;
        /// <summary>
        /// Runs once, before the first TradosService is created or any static member is used. It
        /// sets up the semaphore with initial and maximum count 1.
        /// </summary>
        static TradosService()
        {
            semaphore = new Semaphore(1, 1);
            log = LogManager.GetLogger(typeof(TradosService));
            log.Debug("TradosService initialized");
            Validator = new Validator();
        }

        public String CreatePhrase()
        {
            //generowanie tokenu
            string token = TOKEN_PREFIX;
            // The default Guid text is 36 characters, so a phrase is always 41 characters: the
            // 5-character prefix plus the GUID.
            string guid = Guid.NewGuid().ToString();
            string phrase = token + guid;
            // What is registered with the configuration singleton is the phrase with the
            // configured agent password appended. The client receives only the phrase without the
            // password.
            string key = phrase + ConfigurationSingleton.Instance.AgentConfiguration.Password;
            ConfigurationSingleton.Instance.AddKey(key);

            return phrase;
        }

        /// <summary>
        /// The request carries no input the method reads; each call yields a new random phrase.
        /// </summary>
        public virtual createTokenResponse createToken(createTokenRequest request)
        {
            return new createTokenResponse
            {
                createTokenOutParam = CreatePhrase()
            };
        }

        public virtual removeTokenResponse removeToken(removeTokenRequest request)
        {
            // Hands the client-supplied token text unchanged to the configuration singleton.
            ConfigurationSingleton.Instance.RemoveToken(request.tokenParam);

            return new removeTokenResponse();
        }

        //pierwsza metoda API
        public virtual createProjectResponse createProject(createProjectRequest request)
        {
            bool fromPackage = false;
            FileData packageFile = null;

            // request.files must not be null, since it is enumerated directly. If several names
            // end in sdlppx, the last one wins as packageFile.
            foreach (FileData filedata in request.files)
            {
                // The test is case-insensitive and has no dot, so "Job.SDLPPX" and "xsdlppx" both
                // count as package files.
                if (filedata.filename.ToLower().EndsWith("sdlppx"))
                {
                    fromPackage = true;
                    packageFile = filedata;
                }
            }

            CreateProjectResponse response;
            if (fromPackage)
            {
                CreateProjectFromPackageJob job = new CreateProjectFromPackageJob();
                // Rewrites resource ids on the request object itself, so the job sees paths rather
                // than ids. The later asynchronous job reuses the same, already rewritten request.
                ReplaceResourceIdWithPath(request);
                job.request = request;
                job.packageFile = packageFile;

                // The cast requires the job's result to be a CreateProjectResponse; anything else
                // throws InvalidCastException here.
                response = (CreateProjectResponse)AgentWorkerPool.executeSynchronously(job);

                try
                {
                    // A package-based project is marked Ready at once. If this write fails, the
                    // project is removed from state and the client gets the exception rather than
                    // a project id.
                    TradosProjectAdapter.ChangeProjectProperties(p =>
                    {
                        p.Status = projectStatusType.Ready;
                    }
                        , response.ProjectPath);
                }
                catch (Exception)
                {
                    StateSingleton.Instance.removeProject(response.ProjectGuid);
                    throw;
                }

            }
            else
            {
                CreateProjectJob job = new CreateProjectJob();

                ReplaceResourceIdWithPath(request);
                job.request = request;

                response = (CreateProjectResponse)AgentWorkerPool.executeSynchronously(job);
            }


            // Registers the GUID-to-path mapping that every later per-project call resolves
            // through findProjectByGuid.
            StateSingleton.Instance.importProject(response.ProjectGuid, response.ProjectPath);
            Util.setLoggingProjectContext(response.ProjectGuid.ToString());
            log.Debug("Project " + response.ProjectGuid.ToString() + " imported");
            // Only projects not built from a package get their files added afterwards, through a
            // queued job.
            if (!fromPackage)
            {
                //dodawanie plików zlecamy zadaniem asynchronicznym
                AddNewFilesToProjectAsynchronousJob job = new AddNewFilesToProjectAsynchronousJob
                {
                    request = request,
                    ProjectGuid = response.ProjectGuid,
                    ProjectPath = response.ProjectPath
                };
                // Status change and queueing share one rollback. If either throws, the project is
                // removed from state again and the error reaches the client.
                try
                {
                    //bo job nie ma referencji do projektu gdy jest na kolejce
                    TradosProjectAdapter.ChangeProjectProperties(p => { p.Status = projectStatusType.Queued; }, response.ProjectPath);
                    AgentWorkerPool.queueJob(job);

                }
                catch (Exception)
                {
                    StateSingleton.Instance.removeProject(response.ProjectGuid);
                    throw;
                }
            }

            // The project GUID, in default string form, becomes the external id the client must
            // send back on every later call.
            return new createProjectResponse(new createProjectResultType() { externalProjectId = new tradosObjectId() { extId = response.ProjectGuid.ToString() } });

        }

        private static void ReplaceResourceIdWithPath(createProjectRequest request)
        {
            ResourceService resourceService = ResourceService.Instance;
            // Only TM and TermBase resources are remapped; every other resource type keeps its id.
            // request.resources must not be null.
            foreach (ResourceMetadata resource in request.resources.Where(res => res.resourceType == ResourceType.TM || res.resourceType == ResourceType.TermBase))
            {
                log.Debug("Mapping resource " + resource.id + " to " + resourceService.GetResourcePath(resource.id));
                resource.id = resourceService.GetResourcePath(resource.id);
            }
        }

        //druga metoda API
        public createProjectEndResponse createProjectEnd(createOrUpdateProjectEndRequest request)
        {
            String stringProjectGuid = request.projectId.extId;
            Util.setLoggingProjectContext(stringProjectGuid);

            // Guid.Parse throws FormatException for a malformed extId before any state lookup
            // happens.
            String projectPath = StateSingleton.Instance.findProjectByGuid(Guid.Parse(stringProjectGuid));

            TradosProjectProperties projectProperties = TradosProjectAdapter.ProjectProperties(projectPath);
            // Ready returns the stored result, Failed rethrows the stored error, and any other
            // status, such as Queued, is rejected with InternalException.
            if (projectProperties.Status == projectStatusType.Ready)
            {
                // BaseResponse is stored as an object and must hold a createProjectEndResultType
                // or null; any other type makes this cast throw.
                createProjectEndResultType createProjectEndResult = (createProjectEndResultType)projectProperties.BaseResponse;
                if (projectProperties.fromPackage)
                {
                    TradosProjectAdapter adapter = new TradosProjectAdapter(projectPath);
                    // Takes the first target-language file of the project's target language. If
                    // there is none, the index throws.
                    var targetLanguageFile = adapter.fileBasedProject.GetTargetLanguageFiles(adapter.GetProjectTargetLanguage())[0];

                    FileDataResponse fileDataResponse = new FileDataResponse();
                    fileDataResponse.fileId = new tradosObjectId() { extId = targetLanguageFile.Id.ToString() };
                    fileDataResponse.filename = targetLanguageFile.Name;
                    fileDataResponse.relativeDir = targetLanguageFile.Folder;

                    // A package project may have no stored result yet, so an empty one is created
                    // to carry the uploaded file.
                    if (createProjectEndResult == null)
                    {
                        createProjectEndResult = new createProjectEndResultType();
                    }
                    createProjectEndResult.uploadedFiles = new FileDataResponse[] { fileDataResponse };
                }

                return new createProjectEndResponse { content = createProjectEndResult };
            }
            else if (projectProperties.Status == projectStatusType.Failed)
            {
                throw Util.getException(projectProperties.ExceptionInformation);
            }
            else
            {
                throw new InternalException("Cannot call this method when project is in status " + projectProperties.Status.ToString());
            }

        }

        //trzecia metoda API - tłumaczenie
        private executeAutomatedActionResponse executeAutomatedActionInternal(String projectGuid, AutomatedActionType[] actions, tradosObjectId[] files
            , string url, string user, string password, string googleApiKey)
        {
            Util.setLoggingProjectContext(projectGuid);

            String projectPath = StateSingleton.Instance.findProjectByGuid(Guid.Parse(projectGuid));

            // Each action is passed as its ToString() text. The job's result is discarded, and an
            // empty result is returned after the job finishes.
            AgentWorkerPool.executeSynchronously(new AutomatedActionsJob
            {
                AutomatedActions = actions.Select(action => action.ToString()).ToArray(),
                ProjectGuid = new Guid(projectGuid),
                ProjectPath = projectPath,
                files = files,
                url = url,
                userName = user,
                password = password
            });

            return new executeAutomatedActionResponse(new executeAutomatedActionResultType());
        }

        public executeAutomatedActionResponse executeAutomatedActions(executeAutomatedActionsRequest request)
        {
            return executeAutomatedActionInternal(request.projectId.extId, request.automatedAction, request.files
                , request.apiUrl, request.userName, request.password, request.googleApiKey);
        }

        //czwarta metoda API - wygenerowanie statystyk z projektu
        public virtual generateStatisticsResponse generateStatistics(generateStatisticsRequest request)
        {
            String stringProjectGuid = request.projectId.extId;
            Util.setLoggingProjectContext(stringProjectGuid);

            String projectPath = StateSingleton.Instance.findProjectByGuid(Guid.Parse(stringProjectGuid));

            CatAnalysisJob job = new CatAnalysisJob();
            job.ProjectGuid = new Guid(stringProjectGuid);
            job.ProjectPath = projectPath;
            job.ScheduledFiles = request.files;
            job.url = request.apiUrl;
            job.userName = request.userName;
            job.password = request.password;


            // Marking the project Queued before queueing means a getProjectStatus poll right after
            // this call reports Queued. Unlike createProject, a failure while queueing is not
            // rolled back here.
            TradosProjectAdapter.ChangeProjectProperties(p => { p.Status = projectStatusType.Queued; }, projectPath);
            AgentWorkerPool.queueJob(job);
            return new generateStatisticsResponse(new generateStatisticsResultType());
        }

        //metoda API - sprawdzenie statusu projektu
        public virtual getProjectStatusResponse getProjectStatus(getProjectStatusRequest request)
        {
            String projectGuid = request.projectsId.extId;
            Util.setLoggingProjectContext(projectGuid);
            getProjectStatusResultType getProjectStatusResult = new getProjectStatusResultType();

            String projectPath = StateSingleton.Instance.findProjectByGuid(Guid.Parse(projectGuid));
            TradosProjectProperties projectProperties = TradosProjectAdapter.ProjectProperties(projectPath);

            // Both fields are copied from the stored properties as they are, so
            // exceptionInformation can be non-null together with any status.
            getProjectStatusResult.exceptionInformation = projectProperties.ExceptionInformation;
            getProjectStatusResult.status = new projectStatus() { status = projectProperties.Status };
            // Logs are drained: they are returned once and then cleared in the stored properties,
            // so the next poll returns only logs added since.
            if (projectProperties.BaseResponse != null)
            {
                getProjectStatusResult.logs = ((BaseResponse)projectProperties.BaseResponse).logs;
                TradosProjectAdapter.ChangeProjectProperties(p => ((BaseResponse)p.BaseResponse).logs = null, projectPath);
            }

            log.Info("getProjectStatus returned status " + getProjectStatusResult.status.status.ToString());
            return new getProjectStatusResponse(getProjectStatusResult);
        }

        //otrzymanie statystyk jako xml
        public virtual getCatAnalysisResponse getCatAnalysis(getCatAnalysisRequest request)
        {
            Guid projectGuid = new Guid(request.projectId.extId);
            Util.setLoggingProjectContext(projectGuid.ToString());

            string projectPath = StateSingleton.Instance.findProjectByGuid(projectGuid);
            var status = TradosProjectAdapter.ProjectProperties(projectPath).Status;
            // Any status other than Ready, including Queued or Failed, aborts here. The same
            // message goes both to the log and to the exception.
            if (status != projectStatusType.Ready)
            {
                log.Error($"Selected project (GUI: {projectGuid} status is:{status}. Only Ready projects can retrieve their statistics.");
                throw new InternalException($"Selected project (GUI: {projectGuid} status is:{status}. Only Ready projects can retrieve their statistics.");
            }
            ObtainAnalysisXmlJob job = new ObtainAnalysisXmlJob();
            job.ProjectPath = projectPath;
            job.ProjectGuid = projectGuid;
            return new getCatAnalysisResponse((getCatAnalysisResultType)AgentWorkerPool.executeSynchronously(job));
        }

        public virtual removeProjectResponse removeProject(removeProjectRequest request)
        {
            Util.setLoggingProjectContext(request.projectId.extId);
            // Removal is controlled by configuration. When it is disabled, the call still returns
            // a normal empty response after logging a warning.
            if (ConfigurationSingleton.Instance.AgentConfiguration.DeleteProjectWhenRequested)
            {
                // The project id is locked before its state entry is dropped.
                GlobalNotInterpreterLock.Instance.LockResource(request.projectId.extId);
                StateSingleton.Instance.removeProject(new Guid(request.projectId.extId));
            }
            else
            {
                log.Warn("Removing projet with id: " + request.projectId.extId + " requested, but removing projects is disabled in configuration.");
            }

            return new removeProjectResponse(new removeProjectResultType());
        }

        public virtual getServerInfoResponse getServerInfo(getServerInfoRequest request)
        {
            // The caller's password is passed straight to the configuration test, and its outcome
            // is returned as serverStatus.
            var status = ConfigurationTester.TestConfiguration(request.password);
            return new getServerInfoResponse(new getServerInfoResultType() { serverStatus = status });
        }

        public virtual generatePackagesResponse generatePackages(generatePackagesRequest request)
        {
            // WaitOne blocks without a timeout until the slot is free. The finally block releases
            // it even when the job throws.
            semaphore.WaitOne();
            try
            {
                String projectGuid = request.projectsId.extId;
                Util.setLoggingProjectContext(projectGuid);

                string projectPath = StateSingleton.Instance.findProjectByGuid(Guid.Parse(projectGuid));

                PackageGenerationJob job = new PackageGenerationJob();
                job.deadline = request.deadline;
                job.ProjectGuid = new Guid(request.projectsId.extId);
                job.ProjectPath = projectPath;
                job.files = request.files;
                job.provider = request.provider;
                job.serverUrl = request.serverUrl;
                job.userName = request.userName;
                job.password = request.password;
                // Request options are wrapped for the job rather than copied field by field.
                job.OptionsMap = new OptionsMapAdapter(request.options);

                return new generatePackagesResponse((generatePackagesResultType)AgentWorkerPool.executeSynchronously(job));
            }
            finally
            {
                semaphore.Release();
            }
        }

        public virtual uploadPackagesResponse uploadPackages(uploadPackagesRequest request)
        {
            String projectGuid = request.projectsId.extId;
            Util.setLoggingProjectContext(projectGuid);

            string projectPath = StateSingleton.Instance.findProjectByGuid(Guid.Parse(projectGuid));

            uploadPackagesResultType result = new uploadPackagesResultType();
            // Return packages are uploaded one after another, each as its own synchronous job.
            // Only the last job's result is returned, and an empty array yields an empty result.
            foreach (var returnPackage in request.returnPackages)
            {
                result = (uploadPackagesResultType)AgentWorkerPool.executeSynchronously(new PackageUploadJob
                {
                    returnPackage = returnPackage,
                    ProjectGuid = new Guid(projectGuid),
                    ProjectPath = projectPath
                });

            }

            return new uploadPackagesResponse(result);
        }

        public virtual generateTargetFilesResponse generateTargetFiles(generateTargetFilesRequest request)
        {
            Util.setLoggingProjectContext(request.projectsId.extId);
            string projectPath = StateSingleton.Instance.findProjectByGuid(Guid.Parse(request.projectsId.extId));

            // Runs synchronously; the job's result must be a generateTargetFilesResultType for the
            // cast to succeed.
            return new generateTargetFilesResponse((generateTargetFilesResultType)AgentWorkerPool.executeSynchronously(new GenerateTargetFilesJob
            {
                OptionsMap = new OptionsMapAdapter(request.options),
                ProjectGuid = new Guid(request.projectsId.extId),
                ProjectPath = projectPath
            }));
        }

        public listTemplatesResponse listTemplates(listTemplatesRequest request)
        {
            // Lists only the templates directory itself, not subfolders, and returns the names
            // without path or extension.
            return new listTemplatesResponse(Array.ConvertAll<String, String>(System.IO.Directory.GetFiles(ConfigurationSingleton.Instance.AgentConfiguration.TemplatesDirectory, "*.sdltpl", System.IO.SearchOption.TopDirectoryOnly), RemoveTemplateExtension));
        }

        private static string RemoveTemplateExtension(string filename)
        {
            // For example, "C:\Templates\Basic.sdltpl" becomes "Basic". Replace is case-sensitive
            // and removes every occurrence, so "Basic.SDLTPL" keeps its extension.
            return System.IO.Path.GetFileName(filename).Replace(".sdltpl", "");
        }

        public publishProjectResponse publishProject(publishProjectRequest request)
        {
            Util.setLoggingProjectContext(request.projectsId.extId);
            log.Info("Publishing project with credentials: " + request.userName);

            Guid projectGuid = new Guid(request.projectsId.extId);
            string projectPath = StateSingleton.Instance.findProjectByGuid(projectGuid);

            Util.setLoggingProjectContext(projectGuid.ToString());

            // The job's result must be a publishProjectResultType; it is returned as the response
            // content.
            var result = (publishProjectResultType)AgentWorkerPool.executeSynchronously(new PublishProjectJob
            {
                ProjectGuid = projectGuid,
                ProjectPath = projectPath,
                serverUrl = request.serverUrl,
                userName = request.userName,
                password = request.password,
                organization = request.organization

            });

            return new publishProjectResponse() { content = result };
        }

        public checkoutProjectResponse checkoutProject(checkoutProjectRequest request)
        {
            Util.setLoggingProjectContext(request.projectsId.extId);
            // Unlike most operations here, the adapter is built from the GUID rather than from a
            // path looked up in StateSingleton.
            TradosProjectAdapter adapter = new TradosProjectAdapter(new Guid(request.projectsId.extId));
            // Translation memory server credentials are reset before the checkout, so the checkout
            // runs with the credentials from this request.
            adapter.resetServerCredentialsForTM(request.apiUrl, request.userName, request.password);

            List<Guid> guids = new List<Guid>();
            foreach (tradosObjectId extId in request.files)
            {
                // Every file id must be a valid GUID string; a malformed one throws
                // FormatException before any checkout starts.
                guids.Add(new Guid(extId.extId));
            }

            adapter.CheckoutProject(guids.ToArray());

            return new checkoutProjectResponse() { content = new checkoutProjectResultType() };
        }

        public validateContainerResponse validateContainer(validateContainerRequest request)
        {
            // The lookup result is ignored. The call succeeds when the container is found without
            // an exception, and any exception from the lookup reaches the client.
            new TranslationMemoryServerAdapter(request.serverUrl, request.userName, request.password).findTMContainer(request.containerName);
            return new validateContainerResponse();
        }

        public assignUserToPhaseResponse assignUserToPhase(assignUserToPhaseRequest request)
        {
            Util.setLoggingProjectContext(request.projectsId.extId);
            TradosProjectAdapter adapter = new TradosProjectAdapter(new Guid(request.projectsId.extId));
            // Creates one manual task over the listed files. Every file id must parse as a GUID,
            // and request.files must not be null.
            adapter.fileBasedProject.CreateManualTask(request.taskName, request.provider, request.deadline, request.files.Select(file => new Guid(file.extId)).ToArray());
            return new assignUserToPhaseResponse() { content = new assignUserToPhaseResultType() };
        }
    }
}
