/*
 * Builds a server status report for a password-checked caller. Build revision, build date and
 * project folder are filled first. Next the password is compared with the agent configuration, and
 * a mismatch throws. On a match, the Windows uninstall registry entries are scanned twice. The
 * first pass finds the install location of the GALVITEC product, and the second finds the Trados
 * Studio entry with the same location, whose names and versions are copied into the report.
 * Registry and assembly errors are logged and swallowed, so the Trados fields may stay unset.
 */
using System;
using System.Linq;
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Galvitec.TradosIntegration.Core.Exposition.WebService;
using log4net;
using Microsoft.Win32;
using System.Reflection;

namespace Galvitec.TradosIntegration.Core.Exposition.Configuration
{
    public static class ConfigurationTester
    {
        static ILog log = LogManager.GetLogger(typeof(ConfigurationTester));

        /// <summary>
        /// The comparison is exact and ordinal; on mismatch AuthorizationFailedException is thrown
        /// and the partly filled wrapper is never returned.
        /// </summary>
        public static serverStatusWrapper TestConfiguration(string password)
        {
            serverStatusWrapper retVal = new serverStatusWrapper();
            retVal.buildRevision = Util.getBuildNumber().ToString();
            retVal.buildDate = Util.getBuildDate();

            AgentConfiguration config = ConfigurationSingleton.Instance.AgentConfiguration;

            retVal.projectFolder = config.ProjetDirectory;

            if (config.Password != password)
            {
                throw new AuthorizationFailedException("Invalid password");
            }

            FillGetInfoAboutTrados(retVal);

            return retVal;            
        }

        private static void FillGetInfoAboutTrados(serverStatusWrapper wrapper)
        {
            // Each subkey of this HKLM key describes one installed program.
            string keyFolder = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
            using (RegistryKey masterKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(keyFolder))
            {
                try
                {
                    // Starts as "", so if no GALVITEC entry matches, only a Trados entry whose
                    // InstallLocation is the empty string can match in the second pass.
                    object installLocation = "";
                    foreach (var keyName in masterKey.GetSubKeyNames())
                    {
                        using (RegistryKey key = masterKey.OpenSubKey(keyName))
                        {

                            // DisplayName must contain "GALVITEC" (case-sensitive) and Publisher
                            // must match exactly; if several entries qualify, the last one
                            // enumerated wins.
                            if (key.GetValue("DisplayName") != null && key.GetValue("DisplayName").ToString().Contains("GALVITEC") 
                                && Convert.ToString(key.GetValue("Publisher")).Equals("GALVITEC Translation Management Systems Ltd."))
                            {
                                installLocation = key.GetValue("InstallLocation") ?? "";
                            }
                        }
                    }

                    // The second pass needs the first pass's result, so the two loops cannot be
                    // merged into one.
                    foreach (var keyName in masterKey.GetSubKeyNames())
                    {
                        using (RegistryKey key = masterKey.OpenSubKey(keyName))
                        {

                            // Equals compares string contents here; an entry with no
                            // InstallLocation gives null and never matches.
                            if (key.GetValue("DisplayName") != null && key.GetValue("DisplayName").ToString().Contains("Trados Studio")
                                && Convert.ToString(key.GetValue("Publisher")).Contains("SDL")
                                && installLocation.Equals(key.GetValue("InstallLocation")))
                            {
                                wrapper.sdlDisplayName = key.GetValue("DisplayName") == null ?   "-" : key.GetValue("DisplayName").ToString();
                                wrapper.sdlDisplayVersion = key.GetValue("DisplayVersion") == null ?  "-" : key.GetValue("DisplayVersion").ToString();
                                wrapper.sdlInstallLocation = key.GetValue("InstallLocation") == null ? "-" : key.GetValue("InstallLocation").ToString();

                                // The file name is appended with no separator, so InstallLocation
                                // must end with a backslash for the path to resolve; LoadFrom
                                // loads the assembly into the current process.
                                var apiAssembly = Assembly.LoadFrom(key.GetValue("InstallLocation")?.ToString()+ "Sdl.TranslationStudio.Api.dll");
                                var attribute = Attribute.GetCustomAttribute(apiAssembly, typeof(AssemblyFileVersionAttribute)) as AssemblyFileVersionAttribute;
                                // If several Trados entries match, each one overwrites the wrapper
                                // fields and the last one is kept.
                                wrapper.sdlVersion = attribute.Version;
                                wrapper.sdlAssemblyVersion = apiAssembly.GetName().Version == null ? "-" : apiAssembly.GetName().Version.ToString();
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Also catches a failed load or a missing attribute, and a missing uninstall
                    // key, for which OpenSubKey returns null and GetSubKeyNames then throws.
                    log.Error("Exception during reading registry entries", e);
                }
            }
        }
    }
}
