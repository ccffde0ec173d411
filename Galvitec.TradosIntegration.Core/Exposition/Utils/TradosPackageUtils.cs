using log4net;
using System;
using System.IO;
using System.Linq;
using System.Xml;
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;

namespace Galvitec.TradosIntegration.Core.Exposition.Utils
{
    internal static class TradosPackageUtils
    {
        //logger for this class
        private static ILog log = LogManager.GetLogger(typeof(TradosPackageUtils));

        public static Boolean HasAnalysisFromPackage(TradosProjectAdapter adapter)
        {
            // should "fromPackage" projects use existing analysis as analysis?
            // also, return false if the project does not come from package
            log.Info("GetAnalysesFromPackageProjects: " + ConfigurationSingleton.Instance.AgentConfiguration.GetAnalysesFromPackageProjects);
            log.Info("Project from package: " + adapter.ProjectProperties().fromPackage);
            if (!(ConfigurationSingleton.Instance.AgentConfiguration.GetAnalysesFromPackageProjects &&
                adapter.ProjectProperties().fromPackage))
            {
                return false;
            }

            log.Info("Analyzing project reports, looking for ready analysis");

            foreach (String filepath in Directory.EnumerateFiles(adapter.GetProjectFolder() + "\\Reports", "*.xml"))
            {
                log.Debug("Analyzing file: " + filepath);
                String fileContent = File.ReadAllText(filepath);
                if (fileContent.Contains("<task name=\"analyse\">"))
                {
                    // this is a report that contains analysis, the default has Preview in the name
                    // sample analysis: AnalyseReport_34e65740-c902-48fb-876d-ad123e281fac.en-US.xml
                    log.Info("Project contains at least 1 analysis in file: " + filepath);
                    return true;
                }
            }
            return false;
        }

        public static String getNewestAnalysisContent(TradosProjectAdapter adapter)
        {
            // find the xml report with newest analysis
            // due to bug in Studio it is possible that it contains 2 analysed
            // should use the one that has later date

            log.Info("Analysing reports to find newest analysis");

            // Stays null when no report contains an analysis, so the method then returns null.
            String newestReportStr = null;
            String runAtMax = null;

            foreach (String filepath in Directory.EnumerateFiles(adapter.GetProjectFolder() + "\\Reports", "*.xml"))
            {
                log.Debug("Analyzing file: " + filepath);
                String fileContent = File.ReadAllText(filepath);
                if (fileContent.Contains("<task name=\"analyse\">"))
                {
                    // found analysis, get current runAt date
                    XmlDocument doc = new XmlDocument();
                    doc.LoadXml(fileContent);
                    // Each analysis report must have a taskInfo element with a runAt attribute, or
                    // this line throws.
                    String runAt = doc.GetElementsByTagName("taskInfo").Item(0).Attributes["runAt"].Value;
                    log.Info("Analysis file: " + filepath + "; runAt: " + runAt);

                    if (newestReportStr == null)
                    {
                        newestReportStr = fileContent;
                        runAtMax = runAt;
                    } else if (runAt.CompareTo(runAtMax) > 0)
                    {
                        newestReportStr = fileContent;
                        runAtMax = runAt;
                    }
                }
            }
            return newestReportStr;
        }
    }
}
