/*
 * Adds files, translation resources and external TMs and TBs from a createProjectRequest to an
 * existing project on disk, and returns the GUIDs of the added source files. The lock hook first
 * takes the project GUID lock through JobUsingProject. When any source file ends in .XLS, it also
 * takes a fixed XLS lock. execute then locks the TM ids listed among the request resources, and
 * its finally block calls ReleaseResources, which is why unlockAcquiredResources has nothing to
 * do.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Galvitec.TradosIntegration.Core.Exposition.Concurrency;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Galvitec.TradosIntegration.Core.Exposition.Logs;

namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    [Serializable]
    public class AddNewFilesToProjectAsynchronousJob : JobUsingProject
    {
        /// <summary>
        /// Static, so the logger is not part of the serialized job state and is shared by every
        /// instance.
        /// </summary>
        [NonSerialized]
        private static ILog log = LogManager.GetLogger(typeof (AddNewFilesToProjectAsynchronousJob));

        /// <summary>
        /// Must be set before the job runs, because both the lock hook and execute dereference it
        /// for files, resources, options and credentials.
        /// </summary>
        public createProjectRequest request { get; set; }
        [NonSerialized]
        private static TimeSpan XLS_MUTEX_TIMEOUT = TimeSpan.FromHours(10);

        protected override void lockResourcesBeforeAcquiringNewThread()
        {
            // The project GUID lock is taken before the XLS lock, so the two are always acquired
            // in that order.
            base.lockResourcesBeforeAcquiringNewThread();

            // Only Source files count, and the match ignores case through ToUpper. For example
            // "Report.xls" matches, but "report.xlsx" does not, because it ends in "XLSX".
            bool hasXlsFile = request.files.Where(file => file.resourceType == ResourceType.Source)
                .Any(file => file.filename.ToUpper().EndsWith(".XLS"));

            if (hasXlsFile)
            {
                log.Debug("Found XLS file while creating new project, trying go obtain system wide mutex for XLS files");
                // Every job of this type with an XLS source uses this same key, so such jobs
                // contend for one lock whatever project they work on.
                GlobalNotInterpreterLock.Instance.LockResource("XLS_FILE_MUTEX", XLS_MUTEX_TIMEOUT);
                log.Debug("XLS mutex acquired");
            }
        }

        protected override void unlockAcquiredResources()
        {
            //specified resources gets release in execute method
        }

        public override object execute()
        {
            createProjectEndResultType response;
            try
            {
                // Locking inside the try means the finally block still calls ReleaseResources if
                // loading or populating the project throws.
                GlobalNotInterpreterLock.Instance.LockResources(getTmIdsFromRequest(request));
                log.Debug("About to load exising project to add new files (" + ProjectPath + ")");
                var tradosProjectAdapter = new TradosProjectAdapter(ProjectPath);

                response = new createProjectEndResultType();

                try
                {
                    log.Info("Populating project with given options..");
                    // Options and server credentials are applied to the project before any file or
                    // resource is added.
                    new ProjectConfigurationAdapter()
                    {
                        TradosProjectAdapter = tradosProjectAdapter,
                        path = ProjectPath
                    }.PopulateProjectFromOptionsMapAdapter(new OptionsMapAdapter(request.options),
                        request.apiUrl, request.userName, request.password);

                    log.Info("Adding files to project");
                    var addedFiles = new List<FileDataResponse>();
                    // Every requested file is added to the project, but only Source files are
                    // reported back in uploadedFiles.
                    foreach (var fileRequest in request.files)
                    {
                        ResourceAdapter file = tradosProjectAdapter.CreateAndAddFileAdapter(fileRequest);

                        if (fileRequest.resourceType == ResourceType.Source)
                        {
                            // extId holds the adapter's GUID as a string; AutomatedActionsJob
                            // parses such ids back with new Guid(extId).
                            var fileResponse = new FileDataResponse
                            {
                                relativeDir = fileRequest.relativeDir,
                                filename = fileRequest.filename,
                                fileId = new tradosObjectId
                                {
                                    extId = file.GetGuid().ToString()
                                }
                            };
                            addedFiles.Add(fileResponse);
                        }
                    }
                    response.uploadedFiles = addedFiles.ToArray();

                    log.Info("Adding resources to project");
                    // These resources include the TMs whose ids were locked above.
                    foreach (var resourceMetadata in request.resources)
                    {
                        tradosProjectAdapter.CreateAndAddResourceAdapter(resourceMetadata);
                    }

                    foreach (var resourceMetadata in request.externalTMs)
                    {
                        // External TMs and, in the next loop, external TBs go through the same
                        // call with the request's server credentials.
                        tradosProjectAdapter.AddExternalResource(resourceMetadata, request.apiUrl, request.userName, request.password);
                    }

                    foreach (var resourceMetadata in request.externalTBs)
                    {
                        tradosProjectAdapter.AddExternalResource(resourceMetadata, request.apiUrl, request.userName, request.password);
                    }
                }
                catch (Exception e)
                {
                    // Any failure while populating or adding is logged and wrapped in
                    // InternalException; the outer finally still releases the locks.
                    log.Error("Error during post creation actions:", e);
                    throw new InternalException("Error during creation of project", e);
                }

                RequestContext.PopulateTo(response);
                Console.Write("Project created");
            }
            finally
            {
                GlobalNotInterpreterLock.Instance.ReleaseResources();
            }
            return response;
        }

        /// <summary>
        /// Returns only ids of resources whose type is TM, in request order; the array is empty
        /// when there are none.
        /// </summary>
        private string[] getTmIdsFromRequest(createProjectRequest request)
        {
            return request.resources.Where(file => file.resourceType == ResourceType.TM).Select(tm => tm.id).ToArray();
        }
    }
}
