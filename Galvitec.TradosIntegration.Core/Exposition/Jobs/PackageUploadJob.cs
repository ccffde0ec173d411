/*
 * Imports a translated return package into a Trados project. execute writes the package bytes into
 * the project's temp directory and tries the import up to MAX_ATTEMPTS times; for one known error
 * it first strips recorded import operations from the project file and reloads the project. It
 * then polls the import status until an end state. Anything but Completed ends in CheckForErrors
 * and an InternalException, while success invalidates the project's CAT analysis and returns an
 * empty uploadPackagesResultType.
 */
namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    using System;
    using System.IO;
    using System.Linq;
    using Exceptions;
    using Adapters;
    using Sdl.ProjectAutomation.FileBased;
    using Sdl.ProjectAutomation.Core;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Galvitec.TradosIntegration.Core.Exposition.Tasks;
    using log4net;

    [Serializable()]
    class PackageUploadJob : BaseTask
    {

        [NonSerialized]
        private static ILog log = LogManager.GetLogger(typeof(PackageUploadJob));

        /// <summary>
        /// Three attempts with a 5-second sleep before each retry, so three failures cost at least
        /// 10 seconds of sleeping.
        /// </summary>
        private static readonly int MAX_ATTEMPTS = 3;

        public FileContent returnPackage { set; get; }
        
        public string serverUrl { set; get; }
        public string userName { set; get; }
        public string password { set; get; }

        public override object execute()
        {
            TradosProjectAdapter tradosAdapter = new TradosProjectAdapter(ProjectPath);
            var fileBasedProject = tradosAdapter.fileBasedProject;
            tradosAdapter.resetServerCredentialsForTM(serverUrl, userName, password);
            tradosAdapter.resetServerCredentialsForMT();
            // import package
            log.Info("Uploading package "+returnPackage.filename);
            // Starts as a new, unimported object so LogStatus and the status loop always have one,
            // even when every attempt throws.
            ReturnPackageImport packageImport = new ReturnPackageImport();

            string localPackagePath = this.WritePackageToTempFolder(tradosAdapter);
            // A successful import reaches the break; an exception is logged and the loop goes on.
            // After the third failure execution falls through with packageImport unchanged.
            for (int i = 1; i <= MAX_ATTEMPTS; i++)
            {
                if (i > 1)
                {
                    Thread.Sleep(5000);
                    log.Info("Trying to upload package once again, attempt " + i + ", package " + returnPackage.filename);
                }

                try
                {
                    packageImport = fileBasedProject.ImportReturnPackage(localPackagePath);
                    LogStatus(packageImport);
                }
                catch(Exception e) 
                {
                    // packageImport here is still the initial object or an earlier result, not one
                    // from the call that failed.
                    LogStatus(packageImport);
                    log.Error("Uploading package error", e);
                    // Only for this message is the project file edited and the project reloaded;
                    // other errors retry with the same project and package file.
                    if (e.Message.Contains("This property is only available once the package has been imported"))
                    {
                        // removing the recorded import operations from the project file
                        var projFileContent = File.ReadAllText(ProjectPath);
                        // Checked first so the file is rewritten only when it holds a
                        // ReturnPackageImport element with a guid-shaped PackageGuid attribute.
                        var regExImportOpsChecker = new Regex(@"<ReturnPackageImport(.*) PackageGuid=""(\w{8}-\w{4}-\w{4}-\w{4}-\w{12})""");
                        var matchImp = regExImportOpsChecker.Match(projFileContent);
                        if (matchImp.Success)
                        {
                            // Singleline lets . cross line breaks, and the greedy (.*) runs from
                            // the first opening element to the last closing one, so everything
                            // between becomes one empty element.
                            var regEx = new Regex(@"<ReturnPackageImportOperations(.*)/ReturnPackageImportOperations>", RegexOptions.Singleline);
                            projFileContent = regEx.Replace(projFileContent, @"<ReturnPackageImportOperations/>");

                            File.WriteAllText(ProjectPath, projFileContent);
                        }
                        // The adapter is rebuilt from the edited file so the next attempt sees its
                        // new state, and the package is written again for the new adapter's temp
                        // directory.
                        tradosAdapter = new TradosProjectAdapter(ProjectPath);
                        fileBasedProject = tradosAdapter.fileBasedProject;
                        localPackagePath = this.WritePackageToTempFolder(tradosAdapter);
                    }

                    continue;
                }

                break;  // the whole loop stops if we have loaded the package with no errors
            }

            bool done = false;
            // Same end states as in the first loop; polls with no pause.
            while (!done)
            {
                switch (packageImport.Status)
                {
                    case PackageStatus.NotStarted:
                    case PackageStatus.Scheduled:
                    case PackageStatus.InProgress:
                    case PackageStatus.Cancelling:
                        done = false;
                        break;
                    case PackageStatus.Invalid:
                    case PackageStatus.Cancelled:
                    case PackageStatus.Completed:
                    case PackageStatus.Failed:
                        done = true;
                        break;
                    default:
                        break;
                }
            }
            LogStatus(packageImport);

            if (packageImport.Status != PackageStatus.Completed)
            {
                CheckForErrors("Error during package upload", packageImport);
                // Thrown even when CheckForErrors returns, so an import that did not complete
                // never reaches the analysis invalidation.
                throw new InternalException("Error during package upload - package import status: " + packageImport.Status);
            }

            log.Debug("Invalidating current CAT analysis.");
            // Marks the project's analysis invalid through the adapter; reached only after a
            // Completed import.
            tradosAdapter.ChangeProjectProperties(p => p.InvalidateAnalysis());

            return new uploadPackagesResultType()
            {
            };
        }

        /// <summary>
        /// Writes the package under the project's temp directory and returns its path. Both paths
        /// are made absolute, and the package's must start with the directory plus a separator,
        /// compared without case, or InternalException is thrown before anything is written. With
        /// directory C:\p\tmp, the name ..\x.sdlrpx resolves to C:\p\x.sdlrpx and is rejected,
        /// while a.sdlrpx gives C:\p\tmp\a.sdlrpx.
        /// </summary>
        private string WritePackageToTempFolder(TradosProjectAdapter projectAdapter)
        {
            string tempDirectory = projectAdapter.GetProjectTempDirectory();
            string localPackagePath = Path.Combine(tempDirectory, this.returnPackage.filename);
            string fullBase = Path.GetFullPath(string.IsNullOrEmpty(tempDirectory) ? "." : tempDirectory);
            // The trailing separator keeps a sibling such as C:\p\tmp2 from passing as inside
            // C:\p\tmp.
            if (!fullBase.EndsWith(Path.DirectorySeparatorChar.ToString()) && !fullBase.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
            {
                fullBase += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(localPackagePath);
            if (!fullPath.StartsWith(fullBase, StringComparison.OrdinalIgnoreCase))
            {
                throw new InternalException("Invalid package file name: " + this.returnPackage.filename);
            }
            // An existing file of that name is overwritten.
            File.WriteAllBytes(localPackagePath, this.returnPackage.content);
            return localPackagePath;
        }

        /// <summary>
        /// Builds one log entry: the status, the status message when not empty, and each message
        /// numbered from 1; a null message keeps its number with no text.
        /// </summary>
        private void LogStatus(ReturnPackageImport status)
        {
            string msg = string.Format("Package import status: {0}", status.Status);
            if (status.StatusMessage != null && status.StatusMessage.Length > 0)
            {
                msg += string.Format(", status message: {0}", status.StatusMessage);
            }

            if (status.Messages != null && status.Messages.Length > 0)
            {
                msg += "\nMessages:";
                for (int i = 0; i < status.Messages.Length; i++)
                {
                    var message = status.Messages[i];
                    if (message != null)
                    {
                        msg += string.Format("\n{0}. source: {1}, text: {2}", i + 1, message.Source, message.Message);
                    }
                    else
                    {
                        msg += string.Format("\n{0}.", i + 1);
                    }
                }
            }

            log.Info(msg);
        }
    }
}
