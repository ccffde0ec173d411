/*
 * Describes the machine-translation engines the agent may use, in a shape XmlSerializer can read
 * and write. It is a list of engines, each with a provider URI, an active flag and two optional
 * credential forms: user and password, or API key. The parameterless constructors serve the
 * serializer, and GetNextId picks a fresh numeric Id for a new engine.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Xml.Serialization;

namespace Galvitec.TradosIntegration.Configuration
{
    public class MtEnginesConfiguration
    {
        public class MtEngine {

            public MtEngine()
            {
            }

            public MtEngine(string id, string name, string translationProviderUri, CredentialByUser credentialByUser, CredentialByApiKey credentialByApiKey)
            {
                this.Id = id;
                this.Name = name;
                this.TranslationProviderUri = translationProviderUri;
                this.CredentialByUser = credentialByUser;
                this.CredentialByApiKey = credentialByApiKey;
                // A newly built engine starts inactive and must be switched on before validation
                // accepts it.
                this.Active = false;
            }

            public string Id { get; set; }
            public string Name { get; set; }
            public string TranslationProviderUri { get; set; }
            public CredentialByUser CredentialByUser { get; set; }
            public CredentialByApiKey CredentialByApiKey { get; set; }
            public bool Active { get; set; }

            /// <summary>
            /// Not written to the XML, so after loading it always holds Api, the enum's first
            /// value.
            /// </summary>
            [XmlIgnore]
            public CredentialEnum CredentialEnum { get; set; }
        }

        public enum CredentialEnum
        {
            [Display(Name = "Credential by API")]
            Api,
            [Display(Name = "Credential by User")]
            User
        }

        public class CredentialByUser
        {
            public CredentialByUser()
            {
            }

            public CredentialByUser(string user, string password)
            {
                User = user;
                Password = password;
            }

            public string User { get; set; }
            public string Password { get; set; }

            public bool IsValid()
            {
                // Valid only when both user and password are non-empty; the API-key credential
                // applies the same rule to its two fields.
                return !string.IsNullOrEmpty(User) && !string.IsNullOrEmpty(Password);
            }

            public string GetCredential()
            {
                // For user "a" and password "b" this gives "user=a;password=b;type=CustomUser".
                return $"user={User};password={Password};type=CustomUser";
            }
        }

        public class CredentialByApiKey
        {

            public CredentialByApiKey()
            {
            }

            public CredentialByApiKey(string translationProviderCredentialUri, string apiKey)
            {
                TranslationProviderCredentialUri = translationProviderCredentialUri;
                ApiKey = apiKey;
            }

            public string TranslationProviderCredentialUri { get; set; }
            public string ApiKey { get; set; }

            public bool IsValid()
            {
                return !string.IsNullOrEmpty(TranslationProviderCredentialUri) && !string.IsNullOrEmpty(ApiKey);
            }
        }


        public const string ConfigurationFileName = "GalvitecMTEnginesConfiguration.xml";
        public List<MtEngine> MtEngines { get; set; }
        public MtEnginesConfiguration()
        {
            this.MtEngines = new List<MtEngine>();
        }

        public string GetNextId() {
            if (MtEngines.Count >= 1) {
                // Every Id must parse as an integer or int.Parse throws. Ids "1" and "4" give "5",
                // so gaps are never reused, and an empty list gives "1".
                var maxId = MtEngines.Max(mte => int.Parse(mte.Id));
                return (maxId + 1).ToString();
            } else {
                return "1";
            }
        }

    }
}
