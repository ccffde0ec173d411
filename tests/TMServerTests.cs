/*
 * Exercises the translation memory web service end to end through the shared agent fixture. It
 * covers local TM and termbase resources, the configured MT engines and TMs kept on an external
 * server. Static builders produce TMX text, termbase XML and request objects. The tests send these
 * to agent.TmServer and then check both the replies and the files left under the configured TMs
 * directory. Some tests restart the agent, so anything written before a restart must be read back
 * from disk afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Text;
using Galvitec.TradosIntegration.TMServer.Resources.WebService;
using Xunit;

namespace Galvitec.TradosIntegration.Tests
{
    /// <summary>
    /// Joins the "service" collection, whose fixture supplies the AgentService taken by the
    /// constructor. TradosServiceTests joins the same collection, so both classes act on one agent
    /// and its folders.
    /// </summary>
    [Collection("service")]
    public class TMServerTests
    {
        private readonly AgentService agent;

        public TMServerTests(AgentService agent)
        {
            this.agent = agent;
        }

        /// <summary>
        /// Minimal termbase with an English and a German index, used as initial content whenever a
        /// termbase here is created with content.
        /// </summary>
        public const string Termbase = "<Termbase Name=\"Glossary\" Description=\"terms\"><Index Language=\"EN\" Locale=\"en\" Label=\"English\"/><Index Language=\"DE\" Locale=\"de\" Label=\"German\"/></Termbase>";

        /// <summary>
        /// Builds a TMX 1.4 document with one unit per pair, en-US source then de-DE target. Values
        /// are inserted unescaped, so they must not contain markup. Example: Tmx(("a", "b")) yields
        /// one tu whose two seg elements hold a and b.
        /// </summary>
        public static string Tmx(params (string source, string target)[] units)
        {
            return "<tmx version=\"1.4\"><header srclang=\"en-US\"/><body>" + string.Concat(units.Select(u =>
                $"<tu><tuv xml:lang=\"en-US\"><seg>{u.source}</seg></tuv><tuv xml:lang=\"de-DE\"><seg>{u.target}</seg></tuv></tu>")) + "</body></tmx>";
        }

        /// <summary>
        /// TM request: null content asks for an empty TM, and the languages default to en-US to
        /// de-DE. A test can override them by name, as with target: "fr-FR".
        /// </summary>
        public static CreateResourceRequest Tm(string token, string name, string customer, byte[] content = null, string source = "en-US", string target = "de-DE")
        {
            return new CreateResourceRequest
            {
                Token = token,
                InitialContent = content,
                Resource = new ResourceDescriptor { Name = name, Customer = customer, Description = "d", ResourceType = ResourceType.TM, SourceLang = source, TargetLang = target }
            };
        }

        /// <summary>
        /// Termbase request: languages go in Languages rather than SourceLang/TargetLang. Content
        /// has no default, and the first test shows that null content is refused.
        /// </summary>
        public static CreateResourceRequest Tb(string token, string name, string customer, byte[] content)
        {
            return new CreateResourceRequest
            {
                Token = token,
                InitialContent = content,
                Resource = new ResourceDescriptor { Name = name, Customer = customer, Description = "d", ResourceType = ResourceType.TB, Languages = new[] { "en-US", "de-DE" } }
            };
        }

        /// <summary>
        /// A null field sets no restriction. Because types is params, passing none gives an empty
        /// array, and the first test shows that such a list returns TMs and termbases alike.
        /// </summary>
        private ListResourceRequest List(string token, string name = null, string customer = null, string source = null, string target = null, params ResourceType[] types)
        {
            return new ListResourceRequest { Token = token, Name = name, Customer = customer, SourceLang = source, TargetLang = target, ResourceType = types };
        }

        [Fact]
        public void ResourcesAreCreatedRefusedAndKeptOverARestart()
        {
            string token = agent.NewToken();
            // Customer "acme" puts the resource under customers/acme, while a null customer puts
            // it under "any", as checked below.
            string empty = agent.TmServer.createResource(Tm(token, "Empty", "acme")).GUID;
            string filled = agent.TmServer.createResource(Tm(token, "Filled", null, Encoding.UTF8.GetBytes(Tmx(("a", "b"))))).GUID;
            string glossary = agent.TmServer.createResource(Tb(token, "Glossary", "acme", Encoding.UTF8.GetBytes(Termbase))).GUID;

            // Layout is TmsDirectory/customers/<customer>/tm/<GUID>/<name>.sdltm. The empty TM is
            // XML whose SourceLanguage attribute holds the requested source.
            string emptyTm = Path.Combine(agent.Configuration.TmsDirectory, "customers", "acme", "tm", empty, "Empty.sdltm");
            Assert.Equal("en-US", System.Xml.Linq.XElement.Load(emptyTm).Attribute("SourceLanguage").Value);
            Assert.True(File.Exists(Path.Combine(agent.Configuration.TmsDirectory, "any", "tm", filled, "Filled.sdltm")));
            Assert.True(File.Exists(Path.Combine(agent.Configuration.TmsDirectory, "customers", "acme", "tb", glossary, "Glossary.xml")));

            // Reusing a name and customer gives the specific already-exists fault. A termbase
            // without content and an unknown token both end in the generic unexpected fault.
            Assert.Throws<FaultException<TranslationMemoryAlreadyExistsFault>>(() => agent.TmServer.createResource(Tm(token, "Empty", "acme")));
            Assert.Throws<FaultException<TMServerUnexpectedFault>>(() => agent.TmServer.createResource(Tb(token, "NoContent", "acme", null)));
            Assert.Throws<FaultException<TMServerUnexpectedFault>>(() => agent.TmServer.createResource(Tm("wrong", "Other", "acme")));

            // A new token is taken after the restart. Listing with no filter must still return all
            // three GUIDs, which shows they were reloaded from disk.
            agent.Restart();
            token = agent.NewToken();
            var listed = agent.TmServer.listResources(List(token)).Resources.Select(r => r.GUID).ToList();
            Assert.Contains(empty, listed);
            Assert.Contains(filled, listed);
            Assert.Contains(glossary, listed);
        }

        [Fact]
        public void ResourcesAreFilteredByCustomerNameLanguagesAndType()
        {
            string token = agent.NewToken();
            // A random customer keeps this test's lists free of resources that other tests created
            // on the same agent.
            string customer = "filter" + Guid.NewGuid().ToString("N").Substring(0, 6);
            string enDe = agent.TmServer.createResource(Tm(token, "Main", customer)).GUID;
            // The French TM's content is a bare tmx element with no units, which the server
            // accepts.
            string enFr = agent.TmServer.createResource(Tm(token, "French", customer, Encoding.UTF8.GetBytes("<tmx/>"), target: "fr-FR")).GUID;
            string tb = agent.TmServer.createResource(Tb(token, "Glossary", customer, Encoding.UTF8.GetBytes(Termbase))).GUID;

            // Sorting the GUIDs makes comparisons independent of the order the server returns them
            // in.
            Func<ListResourceRequest, string[]> guids = request => agent.TmServer.listResources(request).Resources.Select(r => r.GUID).OrderBy(g => g).ToArray();
            Assert.Equal(new[] { enDe, enFr, tb }.OrderBy(g => g), guids(List(token, customer: customer)));
            Assert.Equal(new[] { enFr }, guids(List(token, customer: customer, name: "French")));
            // "EN-us" still matches en-US, so the language match ignores case. The termbase
            // matches because its Languages hold both locales, and the en-fr TM is left out.
            Assert.Equal(new[] { enDe, tb }.OrderBy(g => g), guids(List(token, customer: customer, source: "EN-us", target: "de-DE")));
            Assert.Equal(new[] { tb }, guids(List(token, customer: customer, types: ResourceType.TB)));

            // Listing reports each TM's own target language, here fr-FR as given at creation.
            var listed = agent.TmServer.listResources(List(token, customer: customer, types: ResourceType.TM)).Resources.Single(r => r.GUID == enFr);
            Assert.Equal("fr-FR", listed.TargetLang);
        }

        [Fact]
        public void ResourceIsDownloadedAndRemoved()
        {
            string token = agent.NewToken();
            byte[] content = Encoding.UTF8.GetBytes(Tmx(("one", "eins")));
            // A fresh customer keeps the name "Download" from clashing with a TM of that name
            // already on disk.
            string guid = agent.TmServer.createResource(Tm(token, "Download", "dl" + Guid.NewGuid().ToString("N"), content)).GUID;

            // The name comes back with the .sdltm extension, and the content is the same TMX bytes
            // sent at creation.
            var download = agent.TmServer.downloadResource(new DownloadResourceRequest { Token = token, GUID = guid });
            Assert.Equal("Download.sdltm", download.Name);
            Assert.Equal(content, download.InitialContent);

            // The resource folder is named after its GUID somewhere under TmsDirectory. Single
            // also asserts that exactly one such folder exists.
            string folder = Directory.GetDirectories(agent.Configuration.TmsDirectory, guid, SearchOption.AllDirectories).Single();
            // Removal deletes the folder and drops the GUID from listings. A later download then
            // fails with the expected fault, not the unexpected one.
            agent.TmServer.removeResource(new RemoveResourceRequest { Token = token, GUID = guid });
            Assert.False(Directory.Exists(folder));
            Assert.DoesNotContain(agent.TmServer.listResources(List(token)).Resources, r => r.GUID == guid);
            Assert.Throws<FaultException<TMServerExpectedFault>>(() => agent.TmServer.downloadResource(new DownloadResourceRequest { Token = token, GUID = guid }));
        }

        [Fact]
        public void EnginesOfTheConfigurationAreListed()
        {
            // Writes two engines to the engine file, "1" with true and two credentials, "2" with
            // false and no API key credential. The restart makes the agent read that file.
            ConfigurationTests.WriteEngines(
                ConfigurationTests.Engine("1", true, new Configuration.MtEnginesConfiguration.CredentialByUser("u", "p"), new Configuration.MtEnginesConfiguration.CredentialByApiKey()),
                ConfigurationTests.Engine("2", false, new Configuration.MtEnginesConfiguration.CredentialByUser("u", "p"), null));
            agent.Restart();

            // Exactly one engine comes back, the one written as "1", and its name is reported as
            // Engine1.
            var engine = Assert.Single(agent.TmServer.listMTEngines().MTEngines);
            Assert.Equal("1", engine.externalId);
            Assert.Equal("Engine1", engine.name);
        }

        [Fact]
        public void ExternalTranslationMemoriesAreCreatedListedAndDownloaded()
        {
            string token = agent.NewToken();
            // NewServer gives the URL of an external server, and every call below sends that URL
            // with the same user and password.
            string server = agent.NewServer();
            byte[] tmx = Encoding.UTF8.GetBytes(Tmx(("Hello", "Hallo"), ("World", "Welt")));
            Func<string, CreateExternalTMRequest> create = name => new CreateExternalTMRequest
            {
                Token = token, serverUrl = server, userName = "pm", password = "pm-secret", Organization = "/Org", Container = "Main", InitialContent = tmx,
                Resource = new ResourceDescriptor { Name = name, Description = "server tm", ResourceType = ResourceType.TM, SourceLang = "en-US", TargetLang = "de-DE" }
            };
            // Counts the .tmx files in the temp folder. An equal count after creation shows the
            // upload leaves no temporary TMX behind.
            Func<int> tempFiles = () => Directory.GetFiles(Path.GetTempPath(), "*.tmx").Length;
            int before = tempFiles();
            string guid = agent.TmServer.createExternalTM(create("Shared")).GUID;
            Assert.Equal(before, tempFiles());
            // "SHARED" clashes with "Shared", so external TM names are compared without regard to
            // case.
            Assert.Throws<FaultException<TranslationMemoryAlreadyExistsFault>>(() => agent.TmServer.createExternalTM(create("SHARED")));

            var listed = agent.TmServer.listExternalResources(new ListExternalResourceRequest
            {
                Token = token, serverUrl = server, userName = "pm", password = "pm-secret", ResourceType = new[] { ResourceType.TM }, SourceLang = "en-US"
            }).Resources;
            // Filtering by TM type and source language finds the one TM, with the Organization
            // sent at creation reported as its Customer.
            Assert.Equal(guid, Assert.Single(listed).GUID);
            Assert.Equal("/Org", listed[0].Customer);

            var download = agent.TmServer.downloadExternalTM(new DownloadExternalTMRequest
            {
                Token = token, serverUrl = server, userName = "pm", password = "pm-secret", GUID = guid, SourceLang = "en-US", TargetLang = "de-DE"
            });
            // The download name has no extension. Its TMX seg values, in document order, are each
            // unit's source followed by its target.
            Assert.Equal("Shared", download.Name);
            var units = System.Xml.Linq.XDocument.Load(new MemoryStream(download.InitialContent)).Descendants("seg").Select(s => s.Value);
            Assert.Equal(new[] { "Hello", "Hallo", "World", "Welt" }, units);

            // A wrong server password gives the generic unexpected fault.
            Assert.Throws<FaultException<TMServerUnexpectedFault>>(() => agent.TmServer.listExternalResources(new ListExternalResourceRequest
            {
                Token = token, serverUrl = server, userName = "pm", password = "wrong", ResourceType = new[] { ResourceType.TM }
            }));

            var unauthorized = create("Other");
            unauthorized.Token = "wrong";
            // Each call carrying an unknown token, including downloadExternalTB, must fail with a
            // message beginning "Cannot authorize".
            foreach (Action call in new Action[]
            {
                () => agent.TmServer.createExternalTM(unauthorized),
                () => agent.TmServer.downloadExternalTM(new DownloadExternalTMRequest { Token = "wrong", serverUrl = server, userName = "pm", password = "pm-secret", GUID = guid, SourceLang = "en-US", TargetLang = "de-DE" }),
                () => agent.TmServer.downloadExternalTB(new DownloadExternalTBRequest { Token = "wrong", serverUrl = server, userName = "pm", password = "pm-secret", name = "Glossary" }),
            })
                Assert.StartsWith("Cannot authorize", Assert.Throws<FaultException<TMServerUnexpectedFault>>(call).Detail.message);
        }
    }
}
