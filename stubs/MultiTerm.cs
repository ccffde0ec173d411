// Stand-in for the terminology tool: local termbases (Sdl.MultiTerm.Client.Api) and a working replacement
// for its terminology server (Sdl.MultiTerm.TMO.Interop). A termbase file is plain XML:
//   <Termbase Name="..." Description="..."><Index Language="EN" Locale="en" Label="English"/>...<Entry .../></Termbase>
// Server termbases are such files in the folder termbases/ of a server folder (see TranslationMemoryServer.cs).
// Not the real API.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Sdl.LanguagePlatform.TranslationMemoryApi;

namespace Sdl.MultiTerm.Client.Api
{
    public class DefinitionIndex
    {
        public string NeutralLanguage { get; set; }
        public string Label { get; set; }
    }

    public class Termbase
    {
        internal Termbase(string path)
        {
            Path = path;
        }

        public string Path { get; }
        public bool IsConnected { get; private set; }
        public ReadOnlyCollection<DefinitionIndex> Indices { get; private set; }

        /// <summary>Reads the index definitions of the termbase file.</summary>
        public void Connect()
        {
            Indices = XElement.Load(Path).Elements("Index")
                .Select(i => new DefinitionIndex { NeutralLanguage = (string)i.Attribute("Language"), Label = (string)i.Attribute("Label") })
                .ToList().AsReadOnly();
            IsConnected = true;
        }

        public void Disconnect()
        {
            IsConnected = false;
        }
    }

    public class LocalRepository
    {
        public List<Termbase> Termbases { get; } = new List<Termbase>();

        public Termbase Add(string path)
        {
            var termbase = new Termbase(path);
            Termbases.Add(termbase);
            return termbase;
        }

        public void Remove(Termbase termbase)
        {
            Termbases.Remove(termbase);
        }
    }
}

namespace Sdl.MultiTerm.TMO.Interop
{
    public class Index
    {
        public string Locale { get; set; }
        public string Label { get; set; }
        public string Language { get; set; }
    }

    public class Indexes
    {
        private readonly List<Index> items;

        internal Indexes(List<Index> items)
        {
            this.items = items;
        }

        public int Count => items.Count;
        public Index this[int i] => items[i];
    }

    public class Definition
    {
        public Indexes Indexes { get; internal set; }
    }

    public class Information
    {
        public string Description { get; internal set; }
    }

    public class ExportDefinition
    {
        public string Name { get; internal set; }
    }

    public class ExportDefinitions
    {
        public ExportDefinition this[string name] => new ExportDefinition { Name = name };
    }

    public class Termbase
    {
        private readonly string file;

        internal Termbase(string file)
        {
            this.file = file;
            var root = XElement.Load(file);
            Name = (string)root.Attribute("Name") ?? Path.GetFileNameWithoutExtension(file);
            Information = new Information { Description = (string)root.Attribute("Description") };
            Definition = new Definition
            {
                Indexes = new Indexes(root.Elements("Index").Select(i => new Index
                {
                    Locale = (string)i.Attribute("Locale") ?? ((string)i.Attribute("Language")).ToLower(),
                    Label = (string)i.Attribute("Label"),
                    Language = (string)i.Attribute("Language"),
                }).ToList())
            };
        }

        public string Name { get; }
        public Information Information { get; }
        public Definition Definition { get; }
        public ExportDefinitions ExportDefinitions { get; } = new ExportDefinitions();

        /// <summary>Writes the whole termbase to the file.</summary>
        public void ExtractToFile(string path)
        {
            File.Copy(file, path, true);
        }
    }

    public class Termbases
    {
        private readonly List<Termbase> items;

        internal Termbases(List<Termbase> items)
        {
            this.items = items;
        }

        public int Count => items.Count;
        public Termbase this[int i] => items[i];
    }

    /// <summary>The termbases of the terminology server at Location, once connected.</summary>
    public class TermbaseRepository
    {
        private string folder;

        public string Location { get; set; }
        public bool IsConnected => folder != null;

        public void Connect(string userName, string password)
        {
            folder = StandInServers.Connect(new Uri(Location), userName, password);
        }

        public void Disconnect()
        {
            folder = null;
        }

        public Termbases Termbases
        {
            get
            {
                string termbases = Path.Combine(folder ?? throw new InvalidOperationException("Not connected"), "termbases");
                return new Termbases(Directory.Exists(termbases)
                    ? Directory.GetFiles(termbases, "*.xml").OrderBy(f => f).Select(f => new Termbase(f)).ToList()
                    : new List<Termbase>());
            }
        }
    }

    /// <summary>The terminology tool's application object.</summary>
    public class Application
    {
        public TermbaseRepository ServerRepository { get; } = new TermbaseRepository();
    }
}
