/*
 * Gives the process one shared copy of the agent configuration. It is loaded from an XML file
 * beside the executable the first time Instance is read, and written back whenever
 * UpdateConfiguration swaps in a new one. It also keeps an in-memory set of access tokens: AddKey
 * stores the SHA-256 hex form of a text, while ValidateToken and RemoveToken look up or drop a
 * value exactly as given. Tokens are never written to the file.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Serialization;
using System.IO;
using log4net;

namespace Galvitec.TradosIntegration.Configuration {
    public class ConfigurationSingleton {
        private static ConfigurationSingleton instance;
        private static readonly object syncRoot = new object();

        private AgentConfiguration agentConfiguration;
        private readonly ILog logger = LogManager.GetLogger(typeof (ConfigurationSingleton));

        private readonly HashSet<string> tokens = new HashSet<string>();

        private ConfigurationSingleton() {
            agentConfiguration = DeserializeConfiguration();
        }

        public static ConfigurationSingleton Instance {
            get {
                // Double-checked lock: the outer test skips locking once the instance is built,
                // and the inner one stops two threads that both saw null from each building one.
                // If the constructor throws, instance stays null and the next read tries again.
                if (instance == null) {
                    lock (syncRoot) {
                        if (instance == null) 
                            instance = new ConfigurationSingleton();
                    }
                }

                return instance;
            }
        }

        public void RemoveToken(string key) {
            tokens.Remove(key);
        }

        public bool ValidateToken(string key) {
            // Compares the key as given, so a caller must pass the hashed hex form that AddKey
            // stored, not the original text.
            return tokens.Contains(key);
        }

        public void AddKey(string toEncode) {
            var sha256 = new SHA256Managed();

            byte[] textToHash = Encoding.Default.GetBytes(toEncode);
            byte[] hashValue = sha256.ComputeHash(textToHash);

            var token = string.Empty;
            for (int i = 0; i < hashValue.Length; i++)
            {
                // Each byte adds its uppercase hex digits with no leading zero, so 0x0A adds "A"
                // and 0xFF adds "FF"; a token is therefore 32 to 64 characters long.
                token += hashValue[i].ToString("X");
            }
            
			// Adding a token that is already in the set leaves the set unchanged, so a single
			// RemoveToken call drops it.
			tokens.Add(token);
        }

        #region Password in configuration

        private void SerializeConfiguration() {
            try {
                var serializer = new XmlSerializer(typeof (AgentConfiguration));
                using (var streamWriter = new StreamWriter(ConfigurationFilePath())) {
                    serializer.Serialize(streamWriter, agentConfiguration);
                }
            }
            catch (Exception e) {
                logger.Error("Cannot serialize Agent Configuration", e);
                throw new ConfigurationPersistingException("Cannot serialize Agent Configuration", e);
            }
        }

        private String ConfigurationFilePath() {
            // The directory comes from the first command-line argument, the program's own path, so
            // the file is found beside the executable whatever the working directory.
            return Path.Combine(
                Path.GetDirectoryName(Environment.GetCommandLineArgs()[0]),
                AgentConfiguration.ConfigurationFileName);
        }
        
        private AgentConfiguration DeserializeConfiguration() {
            try {
                var serializer = new XmlSerializer(typeof (AgentConfiguration));
                using (var streamReader = new StreamReader(ConfigurationFilePath())) {
                    return (AgentConfiguration) serializer.Deserialize(streamReader);
                }
            }
            catch (Exception e) {
                logger.Error("Cannot deserialize Agent Configuration", e);
                throw new ConfigurationPersistingException("Cannot deserialize Agent Configuration", e);
            }
        }

        public AgentConfiguration AgentConfiguration {
            get { return agentConfiguration; }
        }

        public void UpdateConfiguration(AgentConfiguration newConfiguration) {
            // The new object replaces the old one before writing, so if saving fails the exception
            // reaches the caller while the in-memory settings are already the new ones.
            agentConfiguration = newConfiguration;
            SerializeConfiguration();
        }

        #endregion
    }
}
