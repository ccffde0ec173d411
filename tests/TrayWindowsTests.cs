/*
 * Drives the tray app's About and Settings windows through their own controls, found by name. The
 * tests check what the windows show and what Settings writes to the agent and engine configuration
 * files. Settings receives a tray context built without its constructor that holds only a
 * NotifyIcon, and its balloon text reports the save.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using System.Xml.Linq;
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.TrayApp;
using Xunit;
using static Galvitec.TradosIntegration.Configuration.MtEnginesConfiguration;

namespace Galvitec.TradosIntegration.Tests
{
    /// <summary>The tray app's windows, driven through their own controls (under Xvfb).</summary>
    public class TrayWindowsTests
    {
        /// <summary>
        /// Searches nested controls as well. Single fails the test unless exactly one control has
        /// that name.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void AboutShowsNameAndVersion()
        {
            using (var about = new About())
            {
                about.Show();
                Assert.Equal("GALVITEC Trados Agent", Find<Label>(about, "productName").Text);
                Assert.Equal("Version " + typeof(About).Assembly.GetName().Version, Find<Label>(about, "version").Text);
            }
        }

        /// <summary>
        /// The context's constructor watches the service through ServiceController, which Mono does
        /// not implement on Linux; the window needs only its tray icon.
        /// </summary>
        private static TrayApplicationContext Context(NotifyIcon icon)
        {
            // GetUninitializedObject skips the constructor, so every field keeps its default
            // except _notifyIcon, which is set here by reflection. If no such field exists,
            // GetField returns null and this step throws.
            var context = (TrayApplicationContext)FormatterServices.GetUninitializedObject(typeof(TrayApplicationContext));
            typeof(TrayApplicationContext).GetField("_notifyIcon", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(context, icon);
            return context;
        }

        [Fact]
        public void SettingsShowsSavesAndAddsEngines()
        {
            var agent = TestEnvironment.WriteAgentConfiguration();
            // With engine 3 on file, the engine added below is expected to get id 4.
            ConfigurationTests.WriteEngines(ConfigurationTests.Engine("3", true, new CredentialByUser("u", "p"), new CredentialByApiKey("", "")));
            using (var icon = new NotifyIcon())
            using (var settings = new Settings(Context(icon)))
            {
                settings.Show();
                Assert.Equal(agent.Password, Find<TextBox>(settings, "password").Text);
                Assert.Equal(agent.ProjetDirectory, Find<TextBox>(settings, "projectDirectory").Text);
                var engines = Find<ListBox>(settings, "engineList");
                Assert.Equal("3", ((MtEngine)engines.Items.Cast<object>().Single()).Id);

                Find<TextBox>(settings, "password").Text = "changed";
                Find<NumericUpDown>(settings, "numberOfWorkers").Value = 3;
                // The first available engine is picked before Add. Choosing "Credential by API"
                // must disable the user field.
                Find<ComboBox>(settings, "availableEngines").SelectedIndex = 0;
                Find<Button>(settings, "addEngine").PerformClick();
                Assert.Equal("4", ((MtEngine)engines.SelectedItem).Id);
                Find<TextBox>(settings, "engineUri").Text = "mt://new";
                var kind = Find<ComboBox>(settings, "credentialKind");
                kind.SelectedIndex = kind.Items.IndexOf("Credential by API");
                Assert.False(Find<TextBox>(settings, "engineUser").Enabled);
                Find<TextBox>(settings, "credentialUri").Text = "mtcredential://new";
                Find<TextBox>(settings, "apiKey").Text = "key";
                Find<CheckBox>(settings, "engineActive").Checked = true;
                Find<Button>(settings, "save").PerformClick();

                Assert.Equal("The settings are saved.", icon.BalloonTipText);
            }

            // The agent file is read back as raw XML. The singletons are then reset so that the
            // engine configuration comes from the file Save wrote, not from the cached instance.
            var saved = XElement.Load(TestEnvironment.AgentFile);
            Assert.Equal("changed", saved.Element("Password").Value);
            Assert.Equal("3", saved.Element("NumberOfWorkers").Value);
            TestEnvironment.ResetSingletons();
            var added = MtEnginesConfigurationSingleton.Instance.MtEnginesConfiguration.MtEngines.Single(e => e.Id == "4");
            Assert.Equal("mt://new", added.TranslationProviderUri);
            Assert.Equal("key", added.CredentialByApiKey.ApiKey);
            Assert.Equal("Machine translation", added.Name);
        }
    }
}
