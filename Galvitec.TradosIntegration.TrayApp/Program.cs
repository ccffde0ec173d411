/*
 * Starts the tray application as a single instance per logon session and sends all log4net output
 * to a file before anything else runs. Main first configures logging, then creates a named mutex.
 * A launch that did not create the mutex returns at once. The launch that did create it holds the
 * mutex until the message loop driven by TrayApplicationContext ends.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using log4net;
using log4net.Appender;
using log4net.Config;
using log4net.Core;
using log4net.Layout;
using log4net.Repository.Hierarchy;

namespace Galvitec.TradosIntegration.TrayApp
{
    static class Program
    {
        private const string SingleInstanceMutexName = "Local\\Galvitec.Trados.Integration.TryApp";

        [STAThread]
        static void Main()
        {
            ConfigureTrayLogger();
            // ownsMutex is true only when this call created the mutex. The "Local\" prefix limits
            // the name to the current session, so users in other sessions can each run their own
            // copy.
            bool ownsMutex;
            using (var mutex = new Mutex(false, SingleInstanceMutexName, out ownsMutex))
            {
                if (!ownsMutex)
                {
                    Application.Exit();
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new TrayApplicationContext());
            }
        }

        private static void ConfigureTrayLogger()
        {
            // Logging is configured in code rather than from a config file. The root logger is set
            // to Debug so that every message reaches the file appender.
            var hierarchy = (Hierarchy)LogManager.GetRepository();
            hierarchy.Root.Level = Level.Debug;
            var patternLayout = new PatternLayout("%date - %level %logger - %message%newline %exception%newline %stacktrace%newline");
            var fileAppender = new FileAppender()
            {
                File = @"galvitec_agent_logs\GalvitecTrayApp.log", 
                Layout = patternLayout, 
                Threshold = Level.Debug
            };
            // ActivateOptions must run after all properties are set. Without it, the layout is not
            // built and the appender never opens its file.
            patternLayout.ActivateOptions();
            fileAppender.ActivateOptions();
            BasicConfigurator.Configure(fileAppender);
            // Tells listeners on the repository that its configuration has changed.
            hierarchy.RaiseConfigurationChanged(EventArgs.Empty);
        }
    }
}
