/*
 * Exercises the agent and machine-translation-engine configuration singletons against files
 * written through TestEnvironment. Each test writes or deletes a file, then calls
 * TestEnvironment.ResetSingletons so that the next Instance access reads the file again. Agent
 * settings are checked for round-tripping, for token handling and for refusal of a missing or
 * malformed file. Engine settings are checked for filtering on load, id numbering and saving.
 * ProjectJobsTests reuses the static Engine and WriteEngines helpers to give a project a
 * machine-translation resource.
 */
using System;
using System.IO;
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Xunit;
using static Galvitec.TradosIntegration.Configuration.MtEnginesConfiguration;

namespace Galvitec.TradosIntegration.Tests
{
    public class ConfigurationTests
    {
        [Fact]
        public void AgentConfigurationIsLoadedAndWrittenBack()
        {
            // The lambda sets TradosTimeout on the configuration that is written. The returned
            // object supplies the expected values for the loaded copy.
            var written = TestEnvironment.WriteAgentConfiguration(c => c.TradosTimeout = "00:05:00");
            var loaded = ConfigurationSingleton.Instance.AgentConfiguration;
            Assert.Equal(written.ProjetDirectory, loaded.ProjetDirectory);
            // The timeout is stored as the text "00:05:00", and ParseTradosTimeout reads it as
            // hours:minutes:seconds, which gives five minutes.
            Assert.Equal(TimeSpan.FromMinutes(5), loaded.ParseTradosTimeout());

            loaded.Password = "changed";
            ConfigurationSingleton.Instance.UpdateConfiguration(loaded);
            // Clearing the singletons forces the next Instance to reload from disk. The assertion
            // therefore shows that UpdateConfiguration persisted the password, not just that it
            // changed the cached object.
            TestEnvironment.ResetSingletons();
            Assert.Equal("changed", ConfigurationSingleton.Instance.AgentConfiguration.Password);

            TestEnvironment.WriteAgentConfiguration(c => c.Password = null);
            // With no password in the agent file, ConfigurationTester.TestConfiguration must fail
            // with an authorization error instead of going on.
            Assert.Throws<AuthorizationFailedException>(() => ConfigurationTester.TestConfiguration("test"));
        }

        [Fact]
        public void TokensAreKeptHashedUntilRemoved()
        {
            TestEnvironment.WriteAgentConfiguration();
            // AddKey receives the name and the secret joined into one string.
            // TestEnvironment.Token builds the form that a caller presents.
            ConfigurationSingleton.Instance.AddKey("Token1" + "secret");
            var token = TestEnvironment.Token("Token1", "secret");

            Assert.True(ConfigurationSingleton.Instance.ValidateToken(token));
            // The plain joined string given to AddKey is rejected; only the form built by
            // TestEnvironment.Token validates.
            Assert.False(ConfigurationSingleton.Instance.ValidateToken("Token1secret"));
            ConfigurationSingleton.Instance.RemoveToken(token);
            // After RemoveToken, the same token no longer validates.
            Assert.False(ConfigurationSingleton.Instance.ValidateToken(token));
        }

        [Fact]
        public void MissingOrBrokenAgentFileIsRefused()
        {
            TestEnvironment.WriteAgentConfiguration();
            File.Delete(TestEnvironment.AgentFile);
            TestEnvironment.ResetSingletons();
            // Instance is read inside the lambda, so the exception from loading a missing file
            // surfaces on the first access after the reset.
            Assert.Throws<ConfigurationPersistingException>(() => ConfigurationSingleton.Instance);

            // A truncated XML document with unclosed elements must be refused with the same
            // exception type.
            File.WriteAllText(TestEnvironment.AgentFile, "<AgentConfiguration><Password>");
            Assert.Throws<ConfigurationPersistingException>(() => ConfigurationSingleton.Instance);
            // A valid file is written back so that later tests that read the agent configuration
            // can load it.
            TestEnvironment.WriteAgentConfiguration();
        }

        public static MtEngine Engine(string id, bool active, CredentialByUser user, CredentialByApiKey key, string name = null)
        {
            return new MtEngine(id, name ?? "Engine" + id, "mt://engine" + id, user, key) { Active = active };
        }

        /// <summary>
        /// The engines are serialized with XmlSerializer straight into the engines file, bypassing
        /// the singleton's own saving. The singletons are then reset so that the next access loads
        /// what was written.
        /// </summary>
        public static void WriteEngines(params MtEngine[] engines)
        {
            var config = new MtEnginesConfiguration();
            config.MtEngines.AddRange(engines);
            using (var writer = new StreamWriter(TestEnvironment.EnginesFile))
                new System.Xml.Serialization.XmlSerializer(typeof(MtEnginesConfiguration)).Serialize(writer, config);
            TestEnvironment.ResetSingletons();
        }

        [Fact]
        public void OnlyActiveEnginesWithACompleteCredentialAreKept()
        {
            WriteEngines(
                Engine("1", true, new CredentialByUser("user", "pass"), null),
                Engine("2", true, null, new CredentialByApiKey("mtcredential://key", "k")),
                Engine("3", false, new CredentialByUser("user", "pass"), null),
                Engine("4", true, new CredentialByUser("user", ""), new CredentialByApiKey("", "k")),
                Engine("5", true, new CredentialByUser("user", "pass"), null, name: ""),
                new MtEngine("6", "Engine6", "unknown://engine6", new CredentialByUser("user", "pass"), null) { Active = true });

            var ids = MtEnginesConfigurationSingleton.Instance.MtEnginesConfiguration.MtEngines.ConvertAll(e => e.Id);
            Assert.Equal(new[] { "1", "2" }, ids);
        }

        [Fact]
        public void MissingEnginesFileGivesNoEngines()
        {
            File.Delete(TestEnvironment.EnginesFile);
            TestEnvironment.ResetSingletons();
            // Without an engines file, loading gives an empty list instead of an exception.
            Assert.Empty(MtEnginesConfigurationSingleton.Instance.MtEnginesConfiguration.MtEngines);
        }

        [Fact]
        public void EnginesAreSavedAndNumbered()
        {
            WriteEngines(Engine("1", true, new CredentialByUser("u", "p"), null), Engine("4", true, new CredentialByUser("u", "p"), null));
            var config = MtEnginesConfigurationSingleton.Instance.MtEnginesConfiguration;
            // With ids 1 and 4 present, the next id is 5, not 3, so gaps are not reused. An empty
            // configuration starts at 1, as the last assertion checks.
            Assert.Equal("5", config.GetNextId());

            config.MtEngines.Add(Engine(config.GetNextId(), true, null, new CredentialByApiKey("mtcredential://x", "key")));
            // UpdateConfiguration writes the list back. The reset and reload confirm that the new
            // engine was stored after the existing ones.
            MtEnginesConfigurationSingleton.Instance.UpdateConfiguration(config);
            TestEnvironment.ResetSingletons();
            Assert.Equal(new[] { "1", "4", "5" }, MtEnginesConfigurationSingleton.Instance.MtEnginesConfiguration.MtEngines.ConvertAll(e => e.Id));
            Assert.Equal("1", new MtEnginesConfiguration().GetNextId());
        }

        [Fact]
        public void AvailableEnginesAreTheMachineTranslationProviders()
        {
            // The available list is expected to hold exactly one entry: inactive, with id 1 and
            // the asserted name.
            var available = MtEnginesConfigurationSingleton.Instance.GetAvailableMtEngines();
            var engine = Assert.Single(available);
            Assert.Equal("Machine translation", engine.Name);
            Assert.Equal("1", engine.Id);
            Assert.False(engine.Active);
        }
    }
}
