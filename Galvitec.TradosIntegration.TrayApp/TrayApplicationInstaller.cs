/*
 * Sets up automatic start of the tray application when installation tooling processes this
 * assembly. After install, it writes a Run value under HKEY_LOCAL_MACHINE that points at this
 * assembly's location, so the application starts at every user logon. It then launches the
 * application once. After a rollback or uninstall, it removes that value. Each registry or launch
 * failure shows a message box with the stack trace and rethrows, so the error reaches the
 * installer.
 */
using System;
using System.Configuration.Install;
using System.ComponentModel;
using System.Diagnostics;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Galvitec.TradosIntegration.TrayApp
{
    [RunInstaller(true)]
    public class TrayApplicationInstaller : Installer
    {
        private const string AutoStartKeyPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        /// <summary>
        /// The tray executable is this assembly itself, so its location is both the autostart
        /// target and the program that is launched.
        /// </summary>
        private static readonly Assembly CurrentAssembly = Assembly.GetAssembly(typeof(TrayApplicationInstaller));
        private const string AutoStartValueName = "GalvitecTradosAgentWatcher";
        private IContainer components;

        public TrayApplicationInstaller()
        {
            InitializeComponent();
            AfterInstall += InstallTrayApplication;
            AfterRollback += UninstallTrayApplication;
            AfterUninstall += UninstallTrayApplication;
        }

        private static void UninstallTrayApplication(object sender, InstallEventArgs e)
        {
            try
            {
                using (var autoStartKey = Registry.LocalMachine.OpenSubKey(AutoStartKeyPath, true))
                {
                    // Deleting only when the value exists means that removing an entry that is
                    // already gone does nothing. DeleteValue's false argument also suppresses the
                    // error for a missing value.
                    if (autoStartKey.GetValue(AutoStartValueName) != null)
                    {
                        autoStartKey.DeleteValue(AutoStartValueName, false);
                    }
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show($"Could not remove tray application from autostart. \n{exc.StackTrace}");
                throw;
            }
        }

        /// <summary>
        /// Registration comes first, so the application still starts at the next logon even if the
        /// launch below throws.
        /// </summary>
        private static void InstallTrayApplication(object sender, InstallEventArgs e)
        {
            AddTrayApplicationToAutostart();
            RunTrayApplication();
        }

        private static void AddTrayApplicationToAutostart()
        {
            try
            {
                using (var autoStartKey = Registry.LocalMachine.OpenSubKey(AutoStartKeyPath, true))
                {
                    // SetValue overwrites any existing value, so installing again simply refreshes
                    // the path.
                    autoStartKey.SetValue(AutoStartValueName, CurrentAssembly.Location);
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show($"Could not add tray application to autostart. \n{exc.StackTrace}");
                throw;
            }
        }

        private static void RunTrayApplication()
        {
            try
            {
                // If an instance is already running in the same session, the new process finds the
                // mutex taken and exits.
                Process.Start(CurrentAssembly.Location);
            }
            catch (Exception exc)
            {
                MessageBox.Show($"Could not start tray application. \n{exc.StackTrace}");
                throw;
            }
        }

        /// <summary>
        /// The container is disposed only on an explicit Dispose, and only if InitializeComponent
        /// created it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new Container();
        }
    }
}
