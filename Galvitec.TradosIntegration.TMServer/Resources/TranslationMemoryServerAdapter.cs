/*
 * Connects to a translation memory server to list, create, export and import server-based
 * translation memories. One TranslationProviderServer, built from the URL and credentials, is used
 * for every server lookup. Listing and the duplicate-name check page through
 * GetTranslationMemoriesByQuery 100 items at a time until an empty page comes back. Export and
 * import both pick one language direction of a TM, queue a scheduled server operation and poll it
 * with WaitForCompletion until it reaches a final status. Only the Finished status counts as
 * success; any other final status raises TradosInternalException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sdl.LanguagePlatform.TranslationMemoryApi;
using Sdl.LanguagePlatform.TranslationMemory;
using System.Globalization;
using System.IO;
using Sdl.LanguagePlatform.Core;
using Galvitec.TradosIntegration.TMServer.Exceptions;
using Galvitec.TradosIntegration.TMServer.Resources.WebService;
using log4net;
using Galvitec.TradosIntegration.TMServer.Resources.Searching;

namespace Galvitec.TradosIntegration.TMServer.Resources {
    public class TranslationMemoryServerAdapter {

        /// <summary>
        /// Server connection created once in the constructor and reused by every query, lookup,
        /// export and import of this instance.
        /// </summary>
        TranslationProviderServer translationProviderServer;

        /// <summary>
        /// new Uri(url) throws UriFormatException for a malformed address, so a bad URL fails here
        /// and never reaches the server.
        /// </summary>
        public TranslationMemoryServerAdapter(String url, String userName, String password) {
            translationProviderServer = new TranslationProviderServer(new Uri(url), false, userName, password);
        }

        /// <summary>
        /// Language and name criteria go into the server query to narrow the pages that come back.
        /// The filter's own predicate is then applied again to each language direction in
        /// filterTranslationMemories. Source, target and name are each optional: a null value
        /// leaves that criterion unset.
        /// </summary>
        public List<Resource> ListResources(ResourceFilter filter) {
            log.Info("ListResources: filter.name: " + filter.Name);
            log.Info("ListResources: filter.customer: " + filter.Customer);

			TranslationMemoryQuery query = new TranslationMemoryQuery();

			query.Properties = TranslationMemoryProperties.None;
			query.IncludeChildResourceGroups = false;
			query.IsProject = true;
			query.IsMain = true;
			query.ResourceGroupPath = null;

			if (filter.SourceLanguage != null)
            {
				log.Info("ListResources: filter.source: " + filter.SourceLanguage);
				query.SourceLanguageCodes = new String[] { filter.SourceLanguage };
			}

			if (filter.TargetLanguage != null)
            {
				log.Info("ListResources: filter.target: " + filter.TargetLanguage);
				query.TargetLanguageCodes = new String[] { filter.TargetLanguage };
			}
			

			if (filter.Name != null) {
				query.Text = filter.Name;
			}

			return filterTranslationMemories(query, filter);
		}

		/// <summary>
		/// Turns each TM into one Resource per supported language direction and keeps the ones the
		/// predicate accepts. A TM with en-US→de-DE and en-US→fr-FR gives two Resources, and each
		/// is kept or dropped on its own. The query passed in is changed: its Index and Size are
		/// overwritten.
		/// </summary>
		private List<Resource> filterTranslationMemories(TranslationMemoryQuery query, ResourceFilter filter) {
			log.Debug("filterTM: Text: " + query.Text);
			log.Debug("filterTM: Project: " + query.IsProject);
			log.Debug("filterTM: isMain: " + query.IsMain);
			log.Debug("filterTM: ContainerNames: [" + String.Join(", ", query.ContainerNames) + "]");
			log.Debug("filterTM: SourceLangs: [" + String.Join(", ", query.SourceLanguageCodes) + "]");
			log.Debug("filterTM: TargetLangs: [" + String.Join(", ", query.TargetLanguageCodes) + "]");
			log.Debug("filterTM: ResourceGroupPath: " + query.ResourceGroupPath);


            List<Resource> resources = new List<Resource>();
            Func<Resource, bool> tmPredicate = filter.ToPredicate();
            
			//Pagination of the query
			query.Index = 0;
			query.Size = 100;
			// Starts at -1 so the first pass of the loop makes it 0 for the page already fetched.
			int page = -1;

			PagedTranslationMemories pagedTMs =
				translationProviderServer.GetTranslationMemoriesByQuery(query);

            // An empty page (Size 0) is the only exit, so paging continues past TotalEntities
            // until the server returns nothing.
            while (pagedTMs.Size > 0)
            {
				page++;
				log.Debug("filter TM: Paged TM: size: " + pagedTMs.Size);
				log.Debug("filter TM: Paged TM: index: " + pagedTMs.Index);
				log.Debug("filter TM: Paged TM: total: " + pagedTMs.TotalEntities);
				foreach (ServerBasedTranslationMemory tm in pagedTMs.TranslationMemories)
				{
					foreach (LanguagePair dir in tm.SupportedLanguageDirections)
					{
						Resource r = ResourceFactory.CreateTranslationMemory(
							tm.Id,
							"",
							tm.Name,
							tm.ParentResourceGroupPath,
							TranslationMemoryLanguage.From(dir.SourceCultureName),
							TranslationMemoryLanguage.From(dir.TargetCultureName),
							tm.Description
						);

						if (tmPredicate(r))
						{
							log.Debug("ListResources: FOUND: " + r.Name);
							resources.Add(r);
						}
						else
						{
							log.Debug("ListResources: FAILED: " + r.Name);
						}
					}
				}
				// Next page offset: after page 0 the index becomes 100, after page 1 it becomes
				// 200, and so on in steps of query.Size.
				query.Index = (page + 1) * query.Size;
				pagedTMs = translationProviderServer.GetTranslationMemoriesByQuery(query);
			}

			log.Info("filter TM: matches: " + resources.Count);

			return resources;
		}

        /// <summary>
        /// Loads the TM with its language directions included, because the private overload looks
        /// up the requested direction in tm.LanguageDirections.
        /// </summary>
        public DownloadExternalTMResponse Download(Guid guid, String sourceLang, String targetLang) {

			ServerBasedTranslationMemory serverBasedTranslationMemory =
				translationProviderServer.GetTranslationMemory
					(guid,
					TranslationMemoryProperties.Properties
					| TranslationMemoryProperties.LanguageDirections
					| TranslationMemoryProperties.ResourceGroupMetadata
					| TranslationMemoryProperties.RemoteResourceGroup
					| TranslationMemoryProperties.LocalResourceGroup
				);

			return Download(sourceLang, targetLang, serverBasedTranslationMemory); 
        }

        /// <summary>
        /// CultureInfo.GetCultureInfo throws CultureNotFoundException for an unknown language code.
        /// GetLanguageDirection throws if the TM has no such direction. Either way nothing is
        /// queued.
        /// </summary>
        private DownloadExternalTMResponse Download(string sourceLang, string targetLang, ServerBasedTranslationMemory serverBasedTranslationMemory) {
            // This is the object that lets you request things from the server,
            // in this case, exports.
            ScheduledServerTranslationMemoryExport exporter = new ScheduledServerTranslationMemoryExport(GetLanguageDirection(serverBasedTranslationMemory, CultureInfo.GetCultureInfo(sourceLang), CultureInfo.GetCultureInfo(targetLang)));
            // Setting it to a low number means we'll get a lot more messages about 
            // how the operation is going.
            exporter.ChunkSize = 25;
            // This setting means that the export will continue even if the server
            // runs into some sort of unexpected serious problem (for performance
            // reasons, the default is to abort).
            exporter.ContinueOnError = true;
            // Send the request to the server.
            exporter.Queue();
            // The export was just created, so let's make sure we have the most
            // current status/progress values...
            exporter.Refresh();

            // Now we wait for the export to complete.
            WaitForCompletion(exporter);

            // FinishedWithErrors, Error, Cancelled and any unrecognised status all end up in the
            // exception below, so a partial export is never returned.
            if (exporter.Status == ScheduledOperationStatus.Finished) {
                // Now we need to download the export.
                return ExportTM(exporter, serverBasedTranslationMemory);
            }
			else {
                throw new TradosInternalException("Error on downloading from server: " + exporter.Status + " - " + exporter.ErrorMessage, null);
            }
        }

        /// <summary>
        /// Busy-polls by calling Refresh with no pause until the status is final. Any status not
        /// listed is treated as final, so the loop cannot spin on a value it does not know. The
        /// caller reads the outcome from operation.Status afterwards.
        /// </summary>
        private static void WaitForCompletion(ImportExportOperationBase operation) {
		  bool hasStarted = true;

		  while (hasStarted)
		   {
			  switch (operation.Status)
			  {
				 case ScheduledOperationStatus.Finished:
				 case ScheduledOperationStatus.FinishedWithErrors:
				 case ScheduledOperationStatus.Error:
				 case ScheduledOperationStatus.Cancelled:
					   hasStarted = false;
					   break;
				 case ScheduledOperationStatus.Executing:
				 case ScheduledOperationStatus.AssessingTMs:
				 case ScheduledOperationStatus.Scheduled:
				 case ScheduledOperationStatus.Sent:
					   hasStarted = true;
					   operation.Refresh();
					   break;
				 default:
					   {
						  hasStarted = false;
						  break;
					   }
			  }
		   }
        }

        /// <summary>
        /// The whole export is buffered in memory. ToArray copies the bytes out before the using
        /// block disposes the stream. The response carries the TM's name together with that
        /// content.
        /// </summary>
        private DownloadExternalTMResponse ExportTM(ScheduledServerTranslationMemoryExport exporter, ServerBasedTranslationMemory serverBasedTranslationMemory) {
            using (MemoryStream mStream = new MemoryStream()) {
                // The handler only logs transfer progress in bytes.
                exporter.DownloadCancelEvent = new EventHandler<FileTransferEventArgs>
                    (exporter_Downloaded);
                exporter.DownloadExport(mStream);
                log.Info("Export successfuly finished.");
                return new DownloadExternalTMResponse() {
					InitialContent = mStream.ToArray(),
                    Name = serverBasedTranslationMemory.Name
                };
            }
        }

        /// <summary>
        /// Refuses a name already present in the given container, then creates and saves a TM there
        /// with exactly one language direction, placed under the organization's resource group
        /// path. Throws if the container cannot be found by name.
        /// </summary>
        public ServerBasedTranslationMemory createEmpty(String tmName, String tmDescription, String container, String organization, String sourceLanguage, String targetLanguage) {

			log.Debug("createEmpty: tmName: " + tmName);
			log.Debug("createEmpty: container: " + container);
			log.Debug("createEmpty: organization: " + organization);

			TranslationMemoryQuery query = new TranslationMemoryQuery();

			query.Properties = TranslationMemoryProperties.None;

			query.IncludeChildResourceGroups = false;
			query.ContainerNames = new[] { container };
			query.IsMain = true;
			query.IsProject = true;
			query.ResourceGroupPath = null;

			// The name check is case-insensitive through ToLower, so "Legal" and "LEGAL" count as
			// the same TM. Only TMs in the named container are searched.
			bool tmExists = findFirstTranslationMemory(query, tm => tm.Name.ToLower() == tmName.ToLower());

            if (tmExists)
            {
                throw new TranslationMemoryAlreadyExistsException(tmName, organization);
            }

            // The new TM exists only locally until Save at the end, so an exception before that
            // point leaves nothing on the server.
            ServerBasedTranslationMemory newTranslationMemory =
				new ServerBasedTranslationMemory(translationProviderServer);

			
			newTranslationMemory.Name = tmName;
			newTranslationMemory.Description = tmDescription;

			TranslationMemoryContainer tmContainer =
				findTMContainer(container);

			newTranslationMemory.Container = tmContainer;

			ServerBasedTranslationMemoryLanguageDirection dir =
				new ServerBasedTranslationMemoryLanguageDirection();

			dir.SourceLanguage = CultureInfo.GetCultureInfo(sourceLanguage);
			dir.TargetLanguage = CultureInfo.GetCultureInfo(targetLanguage);

			newTranslationMemory.LanguageDirections.Add(dir);

			newTranslationMemory.ParentResourceGroupPath = organization;
			newTranslationMemory.Save();

			return newTranslationMemory;
		}

		/// <summary>
		/// Test applied to raw server TM objects, before any conversion to Resource.
		/// </summary>
		delegate Boolean ServerTmPredicate(ServerBasedTranslationMemory tm);
		/// <summary>
		/// Uses the same paging as filterTranslationMemories but returns true on the first match,
		/// so later pages are never fetched. It also overwrites query.Index and query.Size.
		/// </summary>
		private Boolean findFirstTranslationMemory(TranslationMemoryQuery query, ServerTmPredicate predicate) {

			log.Debug("QueryTM: Text: " + query.Text);
			log.Debug("QueryTM: Project: " + query.IsProject);
			log.Debug("QueryTM: isMain: " + query.IsMain);
			log.Debug("QueryTM: ContainerNames: [" + String.Join(", ", query.ContainerNames) + "]");
			log.Debug("QueryTM: SourceLangs: [" + String.Join(", ", query.SourceLanguageCodes) + "]");
			log.Debug("QueryTM: TargetLangs: [" + String.Join(", ", query.TargetLanguageCodes) + "]");
			log.Debug("QueryTM: ResourceGroupPath: " + query.ResourceGroupPath);


			//Pagination of the query
			query.Index = 0;
			query.Size = 100;
			int page = -1;

			PagedTranslationMemories pagedTMs =
				translationProviderServer.GetTranslationMemoriesByQuery(query);

			while (pagedTMs.Size > 0) {
				page++;
				log.Debug("Query TM: Paged TM: size: " + pagedTMs.Size);
				log.Debug("Query TM: Paged TM: index: " + pagedTMs.Index);
				log.Debug("Query TM: Paged TM: total: " + pagedTMs.TotalEntities);
				foreach (ServerBasedTranslationMemory tm in pagedTMs.TranslationMemories) {
					if (predicate(tm)) {
						log.Info("findFirst: Matched predicate: " + tm.Name + " @ " + tm.ParentResourceGroupPath);
						return true;
					}
				}
				query.Index = (page + 1) * query.Size;
				pagedTMs = translationProviderServer.GetTranslationMemoriesByQuery(query);
			}

			return false;
		}

		/// <summary>
		/// Takes the first container whose name equals containerName, with case-sensitive matching,
		/// unlike the TM name check in createEmpty.
		/// </summary>
		public TranslationMemoryContainer findTMContainer(String containerName) {
			log.Info("Looking for container: " + containerName);
			foreach (TranslationMemoryContainer container in translationProviderServer.GetContainers(ContainerProperties.None))
            {
				log.Debug("Container: " + container.Name + ", " + container.ParentResourceGroupPath + ", " + container.Id);
				if (container.Name.Equals(containerName))
				{
					log.Info("Found");
					return container;
				}
			}

			throw new TradosInternalException("Cannot find TM Container: " + containerName + ". Please ensure that such container exists and user configured in External System has access to it", null);
		}

		/// <summary>
		/// Imports TMX bytes into one existing direction of the TM. Translation units that already
		/// exist are overwritten, and matching sublanguages are checked. Throws
		/// TradosInternalException unless the import ends with the Finished status.
		/// </summary>
		public void uploadContent(ServerBasedTranslationMemory tm, String sourceLang, String targetLang, Byte[] data)
        {
			ServerBasedTranslationMemoryLanguageDirection directionToImport = GetLanguageDirection(
				tm,
				CultureInfo.GetCultureInfo(sourceLang),
				CultureInfo.GetCultureInfo(targetLang)
			);

            ScheduledServerTranslationMemoryImport importer = new ScheduledServerTranslationMemoryImport(directionToImport);

            importer.ChunkSize = 25;
            importer.ContinueOnError = true;

            importer.ImportSettings.CheckMatchingSublanguages = true;
            importer.ImportSettings.ExistingTUsUpdateMode = ImportSettings.TUUpdateMode.Overwrite;

           
			// The content is written to a uniquely named temp file because the importer reads from
			// a file, not from a stream. The file is deleted once the import has ended.
			string tmpDir = Path.GetTempPath();
			// A fresh Guid gives each call its own file name, so concurrent imports do not write
			// to the same temp file.
			string fileName = System.Guid.NewGuid().ToString() + ".tmx";

			var file = new FileInfo(Path.Combine(tmpDir, fileName));
			FileStream fStream = file.Open(FileMode.Create);
			fStream.Write(data, 0, data.Length);
			fStream.Flush();
			fStream.Close();

			importer.Source = file;

            importer.UploadCancelEvent = new EventHandler<FileTransferEventArgs>(importer_Uploaded);

            // The finally block deletes the temp file even if Queue, Refresh or polling throws.
            // The status check comes after the deletion, so a failed import also leaves no file
            // behind.
            try
            {
                importer.Queue();
                importer.Refresh();

                WaitForCompletion(importer);
            }
            finally
            {
                file.Delete();
            }
            if (importer.Status == ScheduledOperationStatus.Finished)
            {
                log.Info("Import successfuly finished.");
            }
            else
            {
                throw new TradosInternalException("Error on import, status:" + importer.Status + " - " + importer.ErrorMessage, null);
            }
        }

        /// <summary>
        /// Returns the first direction whose source and target both match. With no match it throws
        /// a plain Exception, not TradosInternalException.
        /// </summary>
        private ServerBasedTranslationMemoryLanguageDirection GetLanguageDirection(ServerBasedTranslationMemory tm, CultureInfo source, CultureInfo target)
        {
            foreach (ServerBasedTranslationMemoryLanguageDirection dir in tm.LanguageDirections)
            {
                if (dir.SourceLanguage == source && dir.TargetLanguage == target)
                {
                    return dir;
                }
            }
            throw new Exception("Requested direction doesn't exist.");
        }

        void exporter_Downloaded(object sender, FileTransferEventArgs e) {
            log.Debug("Transferred - " + e.BytesTransferred +
                " out of " + e.TotalBytes + " bytes\r\n");
        }

        /// <summary>
        /// Logs upload progress and sets Cancel to false so the transfer goes on.
        /// </summary>
        void importer_Uploaded(object sender, FileTransferEventArgs e)
        {
            log.Debug("Transferred - " + e.BytesTransferred +
                " out of " + e.TotalBytes + " bytes\r\n");
            e.Cancel = false;
        }

        /// <summary>
        /// Static logger shared by all instances of the adapter.
        /// </summary>
        private static readonly ILog log = LogManager.GetLogger(typeof(TranslationMemoryServerAdapter));
    }
}
