/*
 * Copies the agent settings and the machine-translation engine list from their configuration
 * singletons into a two-column form, and lets the user add engines from the available list and
 * edit one engine at a time. Engine edits stay in the shared engine controls until KeepShownEngine
 * writes them into the MtEngine being shown. That happens each time the selection changes and at
 * the start of Save, so switching engines keeps what was typed. Save builds a new
 * AgentConfiguration from the controls and passes the edited MtEnginesConfiguration object back to
 * its singleton. It then asks the tray context for a balloon message.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Galvitec.TradosIntegration.Configuration;
using static Galvitec.TradosIntegration.Configuration.MtEnginesConfiguration;

namespace Galvitec.TradosIntegration.TrayApp
{
    /// <summary>
    /// Edits the agent's settings and its machine-translation engines, and saves both beside the
    /// executable.
    /// </summary>
    public class Settings : Form
    {
        /// <summary>
        /// Used only to show the confirmation balloon after saving.
        /// </summary>
        private readonly TrayApplicationContext context;
        private readonly MtEnginesConfiguration engines;
        /// <summary>
        /// The engine whose values fill the engine controls. It is null while no engine is
        /// selected, and then KeepShownEngine does nothing and the engine controls stay disabled.
        /// </summary>
        private MtEngine shownEngine;

        private readonly TextBox password = new TextBox { Name = "password", Width = 300 };
        private readonly TextBox projectDirectory = new TextBox { Name = "projectDirectory", Width = 300 };
        private readonly TextBox tmsDirectory = new TextBox { Name = "tmsDirectory", Width = 300 };
        private readonly TextBox templatesDirectory = new TextBox { Name = "templatesDirectory", Width = 300 };
        private readonly TextBox tradosTimeout = new TextBox { Name = "tradosTimeout", Width = 300 };
        private readonly NumericUpDown numberOfWorkers = new NumericUpDown { Name = "numberOfWorkers", Minimum = 1, Maximum = 64 };
        private readonly CheckBox deleteProjectWhenRequested = new CheckBox { Name = "deleteProjectWhenRequested", Text = "Delete projects when requested", AutoSize = true };
        private readonly CheckBox scanNewFiles = new CheckBox { Name = "scanNewFiles", Text = "Scan new files", AutoSize = true };
        private readonly CheckBox analysesFromPackages = new CheckBox { Name = "analysesFromPackages", Text = "Take analyses from package projects", AutoSize = true };

        private readonly ListBox engineList = new ListBox { Name = "engineList", Width = 300, Height = 80, DisplayMember = "Name" };
        private readonly ComboBox availableEngines = new ComboBox { Name = "availableEngines", Width = 220, DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly Button addEngine = new Button { Name = "addEngine", Text = "Add" };
        private readonly TextBox engineUri = new TextBox { Name = "engineUri", Width = 300 };
        private readonly ComboBox credentialKind = new ComboBox { Name = "credentialKind", Width = 300, DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly TextBox engineUser = new TextBox { Name = "engineUser", Width = 300 };
        private readonly TextBox enginePassword = new TextBox { Name = "enginePassword", Width = 300 };
        private readonly TextBox credentialUri = new TextBox { Name = "credentialUri", Width = 300 };
        private readonly TextBox apiKey = new TextBox { Name = "apiKey", Width = 300 };
        private readonly CheckBox engineActive = new CheckBox { Name = "engineActive", Text = "Active", AutoSize = true };
        private readonly Button save = new Button { Name = "save", Text = "Save" };

        public Settings(TrayApplicationContext context)
        {
            this.context = context;
            Text = "GALVITEC Agent settings";
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            AgentConfiguration agent = ConfigurationSingleton.Instance.AgentConfiguration;
            password.Text = agent.Password;
            projectDirectory.Text = agent.ProjetDirectory;
            tmsDirectory.Text = agent.TmsDirectory;
            templatesDirectory.Text = agent.TemplatesDirectory;
            tradosTimeout.Text = agent.TradosTimeout;
            // Setting NumericUpDown.Value outside Minimum..Maximum throws, so the stored count is
            // clamped into 1..64 first: 0 shows as 1 and 100 shows as 64.
            numberOfWorkers.Value = Math.Max(1, Math.Min(64, agent.NumberOfWorkers));
            deleteProjectWhenRequested.Checked = agent.DeleteProjectWhenRequested;
            scanNewFiles.Checked = agent.ScanNewFiles;
            analysesFromPackages.Checked = agent.GetAnalysesFromPackageProjects;

            engines = MtEnginesConfigurationSingleton.Instance.MtEnginesConfiguration;
            // The list holds the MtEngine objects themselves, so DisplayMember shows their Name
            // and SelectedItem can be cast back to MtEngine.
            engineList.Items.AddRange(engines.MtEngines.ToArray<object>());
            availableEngines.Items.AddRange(MtEnginesConfigurationSingleton.Instance.GetAvailableMtEngines().ToArray<object>());
            // Preselects the first available engine so Add has a default. With an empty list
            // nothing is selected and AddEngine returns without adding.
            if (availableEngines.Items.Count > 0)
                availableEngines.SelectedIndex = 0;
            // Each item's index is used as the enum value when reading and writing the kind. This
            // holds only while CredentialEnum's values run 0, 1, 2… in order, and every member
            // needs a DisplayAttribute (see DisplayName).
            credentialKind.Items.AddRange(Enum.GetValues(typeof(CredentialEnum)).Cast<CredentialEnum>().Select(DisplayName).ToArray<object>());

            // The handler stores the previous engine's edits before loading the newly selected
            // one; selecting in code, as AddEngine does, also fires it.
            engineList.SelectedIndexChanged += (s, e) => ShowEngine((MtEngine)engineList.SelectedItem);
            credentialKind.SelectedIndexChanged += (s, e) => EnableCredentialFields();
            addEngine.Click += (s, e) => AddEngine();
            save.Click += (s, e) => Save();

            var layout = new TableLayoutPanel { ColumnCount = 2, AutoSize = true, Padding = new Padding(8) };
            Action<string, Control> row = (label, control) =>
            {
                layout.Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left });
                layout.Controls.Add(control);
            };
            row("Password", password);
            row("Projects folder", projectDirectory);
            row("TMs and termbases folder", tmsDirectory);
            row("Templates folder", templatesDirectory);
            row("Timeout of a job", tradosTimeout);
            row("Worker processes", numberOfWorkers);
            row("", deleteProjectWhenRequested);
            row("", scanNewFiles);
            row("", analysesFromPackages);
            row("MT engines", engineList);
            var adding = new FlowLayoutPanel { AutoSize = true };
            adding.Controls.Add(availableEngines);
            adding.Controls.Add(addEngine);
            row("Add engine", adding);
            row("Provider URI", engineUri);
            row("Credential", credentialKind);
            row("User", engineUser);
            row("User password", enginePassword);
            row("Credential URI", credentialUri);
            row("API key", apiKey);
            row("", engineActive);
            row("", save);
            Controls.Add(layout);

            // Starts with the engine controls disabled; shownEngine is still null, so nothing is
            // written back.
            ShowEngine(null);
        }

        private static string DisplayName(CredentialEnum kind)
        {
            // Throws if a member lacks [Display] or its Name, because GetCustomAttribute then
            // returns null.
            return typeof(CredentialEnum).GetField(kind.ToString()).GetCustomAttribute<DisplayAttribute>().Name;
        }

        private void AddEngine()
        {
            var available = (MtEngine)availableEngines.SelectedItem;
            if (available == null)
                return;
            // The new engine takes the name and provider URI of the chosen available engine, a
            // fresh id from GetNextId and empty credentials of both kinds. Users fill those in
            // afterwards.
            var engine = new MtEngine(engines.GetNextId(), available.Name, available.TranslationProviderUri,
                new CredentialByUser(string.Empty, string.Empty), new CredentialByApiKey(string.Empty, string.Empty));
            engines.MtEngines.Add(engine);
            engineList.Items.Add(engine);
            // Selecting it fires SelectedIndexChanged, which stores the previous engine's edits
            // and shows this one.
            engineList.SelectedItem = engine;
        }

        /// <summary>Keeps the shown fields in the engine that was shown, then shows the given one.</summary>
        private void ShowEngine(MtEngine engine)
        {
            // Must run before shownEngine is replaced; otherwise the previous engine's edits would
            // be lost or written into the new engine.
            KeepShownEngine();
            shownEngine = engine;
            foreach (Control control in new Control[] { engineUri, credentialKind, engineUser, enginePassword, credentialUri, apiKey, engineActive })
                control.Enabled = engine != null;
            if (engine == null)
                return;
            engineUri.Text = engine.TranslationProviderUri;
            // Setting the index fires SelectedIndexChanged and so EnableCredentialFields, but only
            // if the index changes. The call at the end covers the case where it stays the same.
            credentialKind.SelectedIndex = (int)engine.CredentialEnum;
            // Either credential object may be null; assigning null to TextBox.Text shows an empty
            // box.
            engineUser.Text = engine.CredentialByUser?.User;
            enginePassword.Text = engine.CredentialByUser?.Password;
            credentialUri.Text = engine.CredentialByApiKey?.TranslationProviderCredentialUri;
            apiKey.Text = engine.CredentialByApiKey?.ApiKey;
            engineActive.Checked = engine.Active;
            EnableCredentialFields();
        }

        private void EnableCredentialFields()
        {
            // Only the pair for the chosen kind is editable; the other pair keeps its text and is
            // still stored by KeepShownEngine.
            bool byUser = credentialKind.SelectedIndex == (int)CredentialEnum.User;
            engineUser.Enabled = enginePassword.Enabled = shownEngine != null && byUser;
            credentialUri.Enabled = apiKey.Enabled = shownEngine != null && !byUser;
        }

        private void KeepShownEngine()
        {
            if (shownEngine == null)
                return;
            shownEngine.TranslationProviderUri = engineUri.Text;
            // A missing selection (-1) becomes enum value 0.
            shownEngine.CredentialEnum = (CredentialEnum)Math.Max(0, credentialKind.SelectedIndex);
            // Both credential objects are rebuilt from the boxes whatever the kind, so switching
            // the kind back and forth keeps the other kind's values.
            shownEngine.CredentialByUser = new CredentialByUser(engineUser.Text, enginePassword.Text);
            shownEngine.CredentialByApiKey = new CredentialByApiKey(credentialUri.Text, apiKey.Text);
            shownEngine.Active = engineActive.Checked;
        }

        private void Save()
        {
            // Writes the engine still on screen into the engine list before it is saved.
            KeepShownEngine();
            ConfigurationSingleton.Instance.UpdateConfiguration(new AgentConfiguration
            {
                Password = password.Text,
                ProjetDirectory = projectDirectory.Text,
                TmsDirectory = tmsDirectory.Text,
                TemplatesDirectory = templatesDirectory.Text,
                TradosTimeout = tradosTimeout.Text,
                NumberOfWorkers = (int)numberOfWorkers.Value,
                DeleteProjectWhenRequested = deleteProjectWhenRequested.Checked,
                ScanNewFiles = scanNewFiles.Checked,
                GetAnalysesFromPackageProjects = analysesFromPackages.Checked,
            });
            // The balloon shows only if both UpdateConfiguration calls return without throwing.
            MtEnginesConfigurationSingleton.Instance.UpdateConfiguration(engines);
            context.ShowBalloonMessage("GALVITEC Agent", "The settings are saved.");
        }
    }
}
