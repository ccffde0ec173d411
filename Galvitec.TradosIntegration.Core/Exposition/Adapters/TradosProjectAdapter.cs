/*
 * Wraps one Trados Studio file-based project for the agent. The constructors create a project,
 * optionally from a .sdltpl template in the configured templates directory, or open one by path,
 * open one by GUID through the shared state registry, or adopt an instance built elsewhere.
 * Resources are attached either through ResourceAdapter subclasses or, for server-hosted TMs and
 * termbases, by editing the translation provider and termbase configuration directly, and each
 * change is followed by a project Save. A binary-serialized 'projectState' file of
 * TradosProjectProperties sits beside the project file, and the public read and change methods
 * access it under a named global lock keyed on the project file path. Most language-dependent
 * calls require exactly one target language.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sdl.ProjectAutomation.Core;
using Sdl.ProjectAutomation.FileBased;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Diagnostics;
using System.Text.RegularExpressions;
using Sdl.LanguagePlatform.TranslationMemoryApi;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Galvitec.TradosIntegration.Core.Exposition.WebService;
using Galvitec.TradosIntegration.Core.Exposition.Utils;
using Sdl.Core.Globalization;
using Galvitec.TradosIntegration.Core.Exposition.Concurrency;
using Galvitec.TradosIntegration.Configuration;
using Sdl.Core.Settings;
using log4net;
using Sdl.LanguagePlatform.TranslationMemory;
using Sdl.LanguagePlatform.Core;

namespace Galvitec.TradosIntegration.Core.Exposition.Adapters
{
    public class TradosProjectAdapter
    {
        //static Logger for this class
        private static ILog log = LogManager.GetLogger(typeof(TradosProjectAdapter));

        //parameters of original project
        private Guid? templateGuid;
        /// <summary>
        /// Set together with templateGuid by IsTemplateUsed, and meaningful only once templateGuid
        /// has a value.
        /// </summary>
        private bool isTemplateGuidPresent;
        /// <summary>
        /// The wrapped Studio project that every method here reads or changes; the constructors are
        /// what assign it.
        /// </summary>
        public FileBasedProject fileBasedProject { get; set; }

        /// <summary>
        /// Group 1 captures the GUID text of a ProjectTemplateGuid="..." attribute written in the
        /// 8-4-4-4-12 layout.
        /// </summary>
        private Regex regex = new Regex("ProjectTemplateGuid=\"(\\w{8}-\\w{4}-\\w{4}-\\w{4}-\\w{12})\"");

        /// <summary>
        /// Name of the per-project state file, which is placed in the same directory as the project
        /// file.
        /// </summary>
        public static readonly string PROJECT_STATE_FILE = "projectState";

        /// <summary>
        /// Creates and saves a new project from info; a null, empty or whitespace template name
        /// means no template is used.
        /// </summary>
        public TradosProjectAdapter(ProjectInfo info, String templateName)
        {
            log.Debug("Just about to create project");

            if (!string.IsNullOrWhiteSpace(templateName))
            {
                log.Debug("Creating project from template: " + templateName);
                // GetFiles takes the name plus .sdltpl as a search pattern in the templates
                // directory, so wildcard characters in templateName can match other files; the
                // first hit is used, and no hit throws InternalException before any project
                // exists.
                String templateFile = Directory.GetFiles(ConfigurationSingleton.Instance.AgentConfiguration.TemplatesDirectory, templateName + ".sdltpl").FirstOrDefault()
                    ?? throw new InternalException("No project template of name " + templateName + " found");
                
                fileBasedProject = new FileBasedProject(info, new ProjectTemplateReference(templateFile));
            } else
            {
                fileBasedProject = new FileBasedProject(info);
            }

            // The project is saved before the properties are written, because the state file goes
            // in the directory of the project file and GetProjectFile reads that path from the
            // project.
            fileBasedProject.Save();

            log.Debug("Project created, filepath " + GetProjectFile() + " GUID:" + fileBasedProject.GetProjectInfo().Id.ToString());

            // A new project starts with default properties: status Existing, not from a package,
            // and empty analysis data.
            TradosProjectProperties fileBasedProjectProperties = new TradosProjectProperties();

            SaveProperties(fileBasedProjectProperties);
        }

        /// <summary>
        /// Opens a project known to the agent's state registry, and a GUID the registry cannot
        /// resolve throws InternalException. The state file is not written here, so it must already
        /// exist for later property reads to succeed.
        /// </summary>
        public TradosProjectAdapter(Guid projectId)
        {
            log.Info("Trying to locate project by Id :" + projectId.ToString());

            string projectPath = StateSingleton.Instance.findProjectByGuid(projectId);

            if(projectPath==null)
            {
                log.Error(String.Format("Project not found (GUID: {0})", projectId));
                throw new InternalException(String.Format("Project not found (GUID: {0})", projectId));
            }

            fileBasedProject = new FileBasedProject(projectPath);

            log.Info("Project (id: " + projectId.ToString() + ") found in location " + projectPath);
        }

        /// <summary>
        /// Loads the project from an explicit file path; any load failure is rethrown as
        /// InternalException with the original exception as its inner exception.
        /// </summary>
        public TradosProjectAdapter(string projectPath)
        {
            log.Info("Trying to locate project by path:" + projectPath);

            try
            {
                fileBasedProject = new FileBasedProject(projectPath);
            }
            catch (Exception e)
            {
                log.Error(String.Format("Exception during loading project (Path: {0})", projectPath));
                throw new InternalException(String.Format("Exception during loading project (Path: {0})", projectPath), e);
            }

            log.Info("Project (path: " + projectPath + ") found ");
        }

        /// <summary>
        /// Adopts a project built elsewhere and writes fresh properties for it. Any existing state
        /// file is replaced, because SaveProperties opens it with FileMode.Create.
        /// </summary>
        public TradosProjectAdapter(FileBasedProject fileProject, Boolean fromPackage)
        {
            fileBasedProject = fileProject;
            
            TradosProjectProperties properties = new TradosProjectProperties()
            {
                fromPackage = fromPackage
            };
            SaveProperties(properties);
        }

        /// <summary>
        /// Delegates to the resource; unlike the CreateAndAdd methods, this one does not save the
        /// project itself.
        /// </summary>
        public void AddResource(ResourceAdapter resource, OptionsMapAdapter optionsMap)
        {
            resource.AddToProject(fileBasedProject, optionsMap);
        }

        /// <summary>
        /// Lists the main provider URI path of every cascade entry for the single target language,
        /// skipping entries whose path is just "/".
        /// </summary>
        public List<String> GetTmPaths()
        {
            return new List<string>(
                fileBasedProject
                    .GetTranslationProviderConfiguration(GetProjectTargetLanguage())
                    .Entries
                    .Where(entry => entry.MainTranslationProvider.Uri.AbsolutePath != "/")
                    .Select(entry => entry.MainTranslationProvider.Uri.AbsolutePath)
            );
        }

        /// <summary>
        /// Only Source files are accepted, and any other type throws before the project is changed.
        /// The adapter is added with the file's own options, and the project is saved before the
        /// adapter is returned.
        /// </summary>
        public ResourceAdapter CreateAndAddFileAdapter(FileData fileData)
        {
            // For now there is only one type of file supported
            ResourceAdapter fileAdapter;
            if (fileData.resourceType.Equals(ResourceType.Source))
            {
                fileAdapter = new SourceFileAdapter(fileData, this);
            }
            else
            {
                throw new NotImplementedException("File type " + fileData.resourceType + " is not supported in current integration. File: " + fileData.filename);
            }

            fileAdapter.AddToProject(fileBasedProject, new OptionsMapAdapter(fileData.options));
            fileBasedProject.Save();
            return fileAdapter;
        }

        /// <summary>
        /// Picks the adapter by resource type and passes it the metadata id, which is a path for
        /// TMs; it then adds the adapter with the metadata options and saves. An unsupported type
        /// throws before anything is added.
        /// </summary>
        public void CreateAndAddResourceAdapter(ResourceMetadata resourceMetadata)
        {
            ResourceAdapter resourceAdapter;
            if (resourceMetadata.resourceType == ResourceType.TM)
            {
                resourceAdapter = new TranslationMemoryAdapter(resourceMetadata.id, this);
            } else if(resourceMetadata.resourceType == ResourceType.TermBase)
            {
                resourceAdapter = new TermbaseAdapter(resourceMetadata.id, this);
            } else if (resourceMetadata.resourceType == ResourceType.MachineTranslation)
            {
                resourceAdapter = new MachineTranslationAdapter(resourceMetadata.id, this);
            } else
            {
                throw new NotImplementedException("File type " + resourceMetadata.resourceType + " is not supported in current integration. Resource id: " + resourceMetadata.id);
            }

            resourceAdapter.AddToProject(fileBasedProject, new OptionsMapAdapter(resourceMetadata.options));
            fileBasedProject.Save();
        }
        
        /// <summary>
        /// Attaches a server-hosted TM or termbase identified by resource.id. The two branches are
        /// independent checks, so any other type returns without changes.
        /// </summary>
        public void AddExternalResource(ResourceMetadata resource, String apiUrl, String userName, String password)
        {
            if (resource.resourceType == ResourceType.TM)
            {
                Language projectTargetLanguage = GetProjectTargetLanguage();
                TranslationProviderConfiguration configuration = fileBasedProject.GetTranslationProviderConfiguration(projectTargetLanguage);
                configuration.OverrideParent = true;
                
                // resource.id must be a GUID string here, or the Guid constructor throws
                // FormatException.
                TranslationMemoryIdentification tm = getById(new Guid(resource.id), apiUrl, userName, password);
                if (tm == null)
                {
                    throw new InternalException("No server-based TM with id " + resource.id + " found on " + apiUrl);
                }
                
                log.Info("Adding Server-based TM (path: " + tm.organization + "/" + tm.name + ") to project (name: " + fileBasedProject.GetProjectInfo().Name + ")");

                // Normalises the server URL to exactly one trailing slash, e.g. "base", "base/"
                // and "base//" all give "base/", so the credential key below matches the prefix of
                // the provider URI.
                string providerId = apiUrl.TrimEnd('/') + "/";

                // The provider URI is "sdltm." plus the server URL plus a query carrying the
                // organization path and TM name that getById returned.
                configuration.Entries.Add(new TranslationProviderCascadeEntry(new TranslationProviderReference(new Uri(String.Format("sdltm.{0}?orgPath={1}&tmName={2}", providerId, tm.organization, tm.name))), true, true, true, 0));

                string credentialKey = String.Format("user={0};password={1};type=CustomUser", userName, password);
                // Credentials are registered under the same "sdltm." plus server URL prefix used
                // in the provider URI above.
                fileBasedProject.Credentials.AddCredential(new Uri("sdltm." + providerId), credentialKey);

                // The changed configuration takes effect only through this update, and it is
                // persisted by the Save that follows.
                fileBasedProject.UpdateTranslationProviderConfiguration(projectTargetLanguage, configuration);
                fileBasedProject.Save();
            }
            if (resource.resourceType == ResourceType.TermBase)
            {
                log.Info("Adding Server-based TM (path: " + resource.id + ") to project (name: " + fileBasedProject.GetProjectInfo().Name + ")");
                // For termbases, resource.id is the termbase name; it is used both for the
                // ServerTermbase entry and to find that termbase's indexes on the server.
                TermbaseConfiguration termbaseConfiguration = fileBasedProject.GetTermbaseConfiguration();
                Uri termbaseUri = new Uri(apiUrl);

                termbaseConfiguration.Termbases.Add(new ServerTermbase(resource.id));
                termbaseConfiguration.TermbaseServerUri = termbaseUri;

                // Runs before the credential is stored and connects to the server directly with
                // the given user. A missing termbase throws here, which leaves the configuration
                // unsaved.
                fillIndexes(resource.id, termbaseUri.ToString(), userName, password, termbaseConfiguration);

                fileBasedProject.Credentials.AddCredential(termbaseUri, String.Format("user={0};password={1};type=CustomUser", userName, password));
                fileBasedProject.UpdateTermbaseConfiguration(termbaseConfiguration);

                fileBasedProject.Save();
            }
        }

        /// <summary>
        /// Connects to the MultiTerm server through the COM interop, finds the termbase whose name
        /// equals tbName exactly, and maps its indexes to the project languages. An index matches a
        /// language when the language's string form, lowercased, starts with the lowercased index
        /// locale, e.g. en-US against locale en. One index can map both source and target, and a
        /// termbase with no matching index adds nothing and raises no error.
        /// </summary>
        private void fillIndexes(String tbName, String url, String userName, String password, TermbaseConfiguration configuration)
        { 
            Sdl.MultiTerm.TMO.Interop.TermbaseRepository repo = null;

            try
            {
                repo = new Sdl.MultiTerm.TMO.Interop.Application().ServerRepository;
                repo.Location = url;
                repo.Connect(userName, password);

                Language sourceLanguage = fileBasedProject.GetProjectInfo().SourceLanguage;
                Language targetLanguage = GetProjectTargetLanguage();
                log.Info("Source language: " + sourceLanguage);
                log.Info("Target language: " + targetLanguage);
                
                for (int i = 0; i < repo.Termbases.Count; i++)
                {
                    Sdl.MultiTerm.TMO.Interop.Termbase termbase = repo.Termbases[i];
                    log.Info("Names of termbases: " + termbase.Name + " " + tbName);
                    if (termbase.Name.Equals(tbName))
                    {
                        for (int j=0; j<termbase.Definition.Indexes.Count; j++)
                        {
                            Sdl.MultiTerm.TMO.Interop.Index index = termbase.Definition.Indexes[j];
                            log.Info("Index languange:" + index.Language);
                            log.Info("Index label:" + index.Label);
                            log.Info("Index locale:" + index.Locale);
                            if (sourceLanguage.ToString().ToLower().StartsWith(index.Locale.ToLower()))
                            {
                                configuration.LanguageIndexes.Add(new TermbaseLanguageIndex(sourceLanguage, index.Label));
                            }
                            if (targetLanguage.ToString().ToLower().StartsWith(index.Locale.ToLower()))
                            {
                                configuration.LanguageIndexes.Add(new TermbaseLanguageIndex(targetLanguage, index.Label));
                            }
                        }
                        // Stops at the first termbase with that name; reaching the end of the loop
                        // means no termbase matched.
                        return;
                    }
                }

                string logMessage = String.Format("Unable to find MultiTerm Termbase of name: {0}. Please check if such resource exists, and your Groupshare PM account ({1}) has access to it.", tbName, userName);
                log.Error(logMessage);
                throw new InternalException(logMessage);
            } finally
            {
                // Disconnects on both the return path and the throw path, but only if Connect
                // succeeded.
                if (repo != null && repo.IsConnected)
                {
                    repo.Disconnect();
                }
            }

            
        }

        /// <summary>
        /// The status is read under the properties lock via ProjectProperties.
        /// </summary>
        public projectStatusType GetProjectStatus()
        {
            return ProjectProperties().Status;
        }

        public String GetProjectFolder()
        {
            return Util.GetDirectoryPath(GetProjectFile());
        }

        private static string GetProjectStateFileForProjectFile(string projectFile)
        {
            return Path.Combine(Util.GetDirectoryPath(projectFile), PROJECT_STATE_FILE);
        }

        public String GetProjectFile()
        {
            return fileBasedProject.FilePath;
        }

        private Language[] GetProjectTargetLanguages()
        {
            return fileBasedProject.GetProjectInfo().TargetLanguages;
        }

        /// <summary>
        /// Returns the sole target language. A null array, zero languages and several languages all
        /// throw InternalException.
        /// </summary>
        public Language GetProjectTargetLanguage()
        {
            Language[] projectTargetLanguages = GetProjectTargetLanguages();
            
            if (projectTargetLanguages!=null && projectTargetLanguages.Length == 1)
            {
                return projectTargetLanguages[0];
            }

            log.Error("Existing Trados project has more then one target language. Currently, using multiple target languages is not supported.");
            throw new InternalException("Existing Trados project has more then one target language. Currently, using multiple target languages is not supported.");
        }

        public String GetProjectName()
        {
            return fileBasedProject.GetProjectInfo().Name;
        }

        /// <summary>
        /// Performs a read-modify-write of the state file under the global lock for this path:
        /// load, apply change, save. If change throws, nothing is saved and the lock is still
        /// released.
        /// </summary>
        public static void ChangeProjectProperties(Action<TradosProjectProperties> change, string projectFilePath)
        {
            string lockId = projectStateFileLockId(projectFilePath);
            GlobalNotInterpreterLock.Instance.LockResource(lockId);

            try
            {
                TradosProjectProperties properties = LoadProperties(projectFilePath);
                change(properties);
                SaveProperties(properties, projectFilePath);
            } finally
            {
                GlobalNotInterpreterLock.Instance.ReleaseResource(lockId);
            }
        }

        /// <summary>
        /// Produces one lock name per project file path string; it is shared by reads and changes
        /// of the same file.
        /// </summary>
        private static string projectStateFileLockId(string projectFilePath)
        {
            return "properties_" + projectFilePath;
        }

        public void ChangeProjectProperties(Action<TradosProjectProperties> change)
        {
            ChangeProjectProperties(change, GetProjectFile());
        }

        /// <summary>
        /// Takes the same lock as ChangeProjectProperties, so a read never overlaps a save that has
        /// already truncated the file.
        /// </summary>
        public static TradosProjectProperties ProjectProperties(string projectFilePath)
        {
            string lockId = projectStateFileLockId(projectFilePath);
            GlobalNotInterpreterLock.Instance.LockResource(lockId);

            try
            {
                return LoadProperties(projectFilePath);
            } finally
            {
                GlobalNotInterpreterLock.Instance.ReleaseResource(lockId);
            }
        }

        public TradosProjectProperties ProjectProperties()
        {
            return ProjectProperties(GetProjectFile());
        }

        /// <summary>
        /// The static callers hold the lock. A missing state file throws from File.Open, because
        /// the open is outside the try. A file that fails to deserialize is replaced by default
        /// properties, which are saved and then returned.
        /// </summary>
        private static TradosProjectProperties LoadProperties(string projectFilePath)
        {
            string projectStateFilePath = GetProjectStateFileForProjectFile(projectFilePath);
            Stream propertiesInput = File.Open(projectStateFilePath, FileMode.Open);
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            TradosProjectProperties projectProperties;
            try
            {
                projectProperties = (TradosProjectProperties)binaryFormatter.Deserialize(propertiesInput);
                // The stream is closed on both paths before returning, because the catch block
                // reopens the same file for writing.
                propertiesInput.Close();
            }
            catch (Exception e)
            {
                propertiesInput.Close();
                log.Warn("Error deserializing project properties to file " + projectStateFilePath + ". Trying to override corrupted file.", e);
                // if fild is corrupted, then override it with new properties
                projectProperties = new TradosProjectProperties();
                SaveProperties(projectProperties, projectFilePath);
                log.Debug("Corrupted properties file overriden");
            }
            return projectProperties;
        }

        private TradosProjectProperties LoadProperties()
        {
            return LoadProperties(GetProjectFile());
        }

        /// <summary>
        /// FileMode.Create truncates an existing state file or creates a new one, so the whole
        /// object graph is rewritten on every save.
        /// </summary>
        private static void SaveProperties(TradosProjectProperties properties, string projectFilePath)
        {
            Stream propertiesOutput = File.Open(GetProjectStateFileForProjectFile(projectFilePath), FileMode.Create);
            BinaryFormatter binaryFormatter = new BinaryFormatter();
            binaryFormatter.Serialize(propertiesOutput, properties);
            propertiesOutput.Close();
        }

        private void SaveProperties(TradosProjectProperties properties)
        {
            SaveProperties(properties, GetProjectFile());
        }

        public String GetProjectDescription()
        {
            return "name: " + GetProjectName() + ", guid: " + fileBasedProject.GetProjectInfo().Id.ToString();
        }

        public String GetProjectTempDirectory()
        {
            // CreateDirectory returns an existing directory unchanged, so each call both ensures
            // and returns the tempFiles folder under the local project folder.
            DirectoryInfo tempDirectory = Directory.CreateDirectory(Path.Combine(fileBasedProject.GetProjectInfo().LocalProjectFolder, "tempFiles"));
            return tempDirectory.FullName;
        }

        /// <summary>
        /// Empties the temp folder, deleting files and subfolders recursively, but keeps the folder
        /// itself.
        /// </summary>
        public void cleanTempDirectory()
        {
            DirectoryInfo tempDirectory = new DirectoryInfo(GetProjectTempDirectory());

            foreach (FileInfo file in tempDirectory.GetFiles())
            {
                file.Delete();
            }
            foreach (DirectoryInfo directory in tempDirectory.GetDirectories())
            {
                directory.Delete(true);
            }
        }

        /// <summary>
        /// Looks for a non-empty ProjectTemplateGuid in the first five lines of the file at path.
        /// Once a match is found, the result is cached in templateGuid, and later calls return it
        /// without reading any file, whatever path they pass. With no match, templateGuid stays
        /// null and the next call scans again. If several of the five lines match, the last one
        /// decides.
        /// </summary>
        public Boolean IsTemplateUsed(String path)
        {
            if (!templateGuid.HasValue)
            {
                foreach (var line in System.IO.File.ReadLines(path).Take(5).ToArray())
                {
                    Match regexMatch = regex.Match(line);
                    if (regexMatch.Success)
                    {
                        templateGuid = new Guid(regexMatch.Groups[1].Value);
                        if (!templateGuid.Equals(Guid.Empty))
                        {
                            isTemplateGuidPresent = true;
                        }
                        else
                        {
                            isTemplateGuidPresent = false;
                        }
                    }
                }

            }
            return isTemplateGuidPresent;
        }
        public void publishProject(String serverUrl, String userName, String password, String organization)
        {
            // Publishes with the given credentials and organization while handleEvent logs
            // progress. Any status other than Success throws, with the Studio messages combined by
            // ErrorsUtils.
            PublishProjectResult publishResult = fileBasedProject.PublishProject(new Uri(serverUrl), false, userName, password, organization, handleEvent);

            log.Info("Publish project resulted with status: " + publishResult.Status.ToString());

            if (!publishResult.Status.Equals(PublicationStatus.Success))
            {
                throw new InternalException("Publish project resulted with status: " + publishResult.Status.ToString() + ": " + ErrorsUtils.GetErrorMessage(publishResult.Messages, log));
            }
        }

        /// <summary>
        /// Refreshes the server project data first, then downloads the latest server version of
        /// each file id in array order; handleCheckoutEvent logs the transfer progress.
        /// </summary>
        public void CheckoutProject(Guid[] projectFileIds)
        {
            fileBasedProject.SynchronizeServerProjectData();


            foreach (Guid projectFileId in projectFileIds)
            {
                fileBasedProject.DownloadLatestServerVersion(projectFileId, handleCheckoutEvent, true);
            }
        }

        /// <summary>
        /// Re-registers the user credential for a server TM under the same sdltm key form that
        /// AddExternalResource uses, then reapplies the target-language configuration and saves. A
        /// null or empty password skips everything.
        /// </summary>
        public void resetServerCredentialsForTM(string url, string userName, string password)
        {
            if (!string.IsNullOrEmpty(password))
            {
                TranslationProviderConfiguration configuration = fileBasedProject.GetTranslationProviderConfiguration(GetProjectTargetLanguage());
                configuration.OverrideParent = true;

                string providerId = url.TrimEnd('/') + "/";
                string credentialKey = "user=" + userName + ";password=" + password + ";type=CustomUser";

                fileBasedProject.Credentials.AddCredential(new Uri("sdltm." + providerId), credentialKey);

                fileBasedProject.UpdateTranslationProviderConfiguration(GetProjectTargetLanguage(), configuration);
                fileBasedProject.Save();
            }
        }

        /// <summary>
        /// Adds the user credential and the API-key credential of each MT engine in the shared
        /// configuration whose credential is valid, so one engine can add both. The target-language
        /// configuration is reapplied with OverrideParent set only if at least one credential was
        /// added.
        /// </summary>
        public void resetServerCredentialsForMT()
        {
            bool addedCredentials = false;
            foreach (var engine in MtEnginesConfigurationSingleton.Instance.MtEnginesConfiguration.MtEngines)
            {
                if (engine.CredentialByUser.IsValid())
                {
                    fileBasedProject.Credentials.AddCredential(new Uri(engine.TranslationProviderUri), engine.CredentialByUser.GetCredential());
                    addedCredentials = true;
                }

                if (engine.CredentialByApiKey.IsValid())
                {
                    fileBasedProject.Credentials.AddCredential(new Uri(engine.CredentialByApiKey.TranslationProviderCredentialUri), engine.CredentialByApiKey.ApiKey);
                    addedCredentials = true;
                }
            }

            if (!addedCredentials)
            {
                return;
            }

            TranslationProviderConfiguration configuration = fileBasedProject.GetTranslationProviderConfiguration(GetProjectTargetLanguage());
            configuration.OverrideParent = true;
            fileBasedProject.UpdateTranslationProviderConfiguration(GetProjectTargetLanguage(), configuration);
        }

        /// <summary>
        /// Progress callback for publishProject.
        /// </summary>
        private void handleEvent(Object sender, Sdl.ProjectAutomation.FileBased.PublishProjectEventArgs args)
        {
            log.Info("Publishing status: " + args.Status + " - " + args.StatusMessage + "; Percent complete" + args.PercentComplete);
        }

        private void handleCheckoutEvent(Object sender, DataTransferEventArgs args)
        {
            log.Info("Getting latest version of file: " + args.Filename + "; " + args.BytesTransferred + " out of " + args.TotalBytes + " transfered");
        }

        /// <summary>
        /// Looks the TM up on the server by GUID with all its properties. Returns its name and
        /// resource group path, or null when the server returns no TM.
        /// </summary>
        private TranslationMemoryIdentification getById(Guid guid, string url, string username, string password)
        {
            TranslationProviderServer server = new TranslationProviderServer(new Uri(url), false, username, password);
            ServerBasedTranslationMemory serverTm = server.GetTranslationMemory(guid, TranslationMemoryProperties.All);
            if (serverTm == null)
            {
                log.Warn("No TM with id: " + guid.ToString() + " found!");
                return null;
            } else
            {
                TranslationMemoryIdentification tmi = new TranslationMemoryIdentification();
                tmi.name = serverTm.Name;
                tmi.organization = serverTm.ParentResourceGroupPath;
                return tmi;
            }

        }
    }

    /// <summary>
    /// Holds the name and organization path that AddExternalResource puts into the server TM URI.
    /// </summary>
    class TranslationMemoryIdentification
    {
        public string name;
        public string organization;
    }

    /// <summary>
    /// Marked Serializable so BinaryFormatter can write it to the state file; every object stored
    /// in its properties, BaseResponse included, must be serializable too.
    /// </summary>
    [Serializable()]
    public class TradosProjectProperties
    {
        public projectStatusType Status { get; set; }

        public ExceptionInformation ExceptionInformation { get; set; }

        public Object BaseResponse { get; set; }

        public Boolean fromPackage { get; set; }

        public ProjectAnalysisData ProjectAnalysisData { get; set; }

        /// <summary>
        /// Sets the defaults: status Existing, not from a package, and empty analysis data.
        /// </summary>
        internal TradosProjectProperties()
        {
            Status = projectStatusType.Existing;
            fromPackage = false;
            ProjectAnalysisData = new ProjectAnalysisData();
        }

        /// <summary>
        /// Drops any stored analysis by swapping in an empty ProjectAnalysisData. The change
        /// reaches disk only when the properties are saved, e.g. inside ChangeProjectProperties.
        /// </summary>
        public void InvalidateAnalysis()
        {
            ProjectAnalysisData = new ProjectAnalysisData();
        }
    }
}
