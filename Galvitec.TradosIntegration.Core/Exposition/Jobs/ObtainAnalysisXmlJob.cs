/*
 * Returns a project's CAT analysis report as an XML string wrapped in a getCatAnalysisResultType.
 * When the project came from a package that carries an analysis file, the newest content of such a
 * file is returned unchanged. Otherwise the report of the project's most recent analysis task is
 * saved as XML into the project folder and read back.
 */
namespace Galvitec.TradosIntegration.Core.Exposition.Jobs {
    using Galvitec.TradosIntegration.Core.Exposition.Adapters;
    using Galvitec.TradosIntegration.Core.Exposition.Utils;
    using log4net;
    using Sdl.LanguagePlatform.TranslationMemory;
    using Sdl.ProjectAutomation.Core;
    using Sdl.ProjectAutomation.FileBased;
    using System;
    using System.IO;
    using System.Linq;
    /// <summary>
    /// Obtains the CAT analysis report of a Trados project as XML.
    /// </summary>
    [Serializable()]
    public class ObtainAnalysisXmlJob : JobUsingProject {
        [NonSerialized]
        private static ILog log = LogManager.GetLogger(typeof(ObtainAnalysisXmlJob));

        public override object execute() {
            TradosProjectAdapter tradosAdapter = new TradosProjectAdapter(this.ProjectPath);
            // Package analysis takes precedence: for such projects no report file is written.
            if (TradosPackageUtils.HasAnalysisFromPackage(tradosAdapter)) {
                log.Info("Project created from package has an analysis file, getting newest one");
                CatAnalysis catAnalysis = new CatAnalysis();
                catAnalysis.catLog = TradosPackageUtils.getNewestAnalysisContent(tradosAdapter);
                return new getCatAnalysisResultType() {
                    catAnalysis = catAnalysis
                };
            }

            CatAnalysis resCat = new CatAnalysis();
            Guid recentAnalysisId = tradosAdapter.ProjectProperties().ProjectAnalysisData.RecentAnalysisGuid;
            // Ticks in the name give each call its own file, so an earlier report is not
            // overwritten; the file stays in the project folder after it is read.
            var fileName = $"Analysis_report_{DateTime.Now.Ticks}.xml";
            var filePath = Path.Combine(tradosAdapter.GetProjectFolder(), fileName);
            log.Debug($"Saving report {recentAnalysisId} to file {fileName}");
            // Writes the report of the task whose guid the project records as its most recent
            // analysis.
            tradosAdapter.fileBasedProject.SaveTaskReportAs(recentAnalysisId, filePath, ReportFormat.Xml);
            log.Debug($"Report file saved");
            log.Debug($"Loading CAT analysis from file {filePath}");
            StreamReader reportFileReader = new StreamReader(filePath);
            var xmlLog = reportFileReader.ReadToEnd();
            reportFileReader.Close();
            log.Debug($"Cat Analysis from file has been loaded");
            resCat.catLog = xmlLog;

            return new getCatAnalysisResultType() {
                catAnalysis = resCat
            };
        }
    }
}
