/*
 * Connects to a MultiTerm server through its COM interface and gives the rest of the code access
 * to the server's termbases. The constructor must succeed first: it creates the COM application,
 * points its server repository at the given URL and logs in. ListResources and Download then read
 * repository.Termbases, and Disconnect ends the session. ListResources turns each termbase into an
 * in-memory term base Resource without writing anything to disk, while Download returns one
 * termbase's extracted content as bytes.
 */
using Sdl.MultiTerm.TMO.Interop;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using Galvitec.TradosIntegration.TMServer.Exceptions;
using Galvitec.TradosIntegration.TMServer.Resources.Searching;
using Galvitec.TradosIntegration.TMServer.Resources.WebService;

namespace Galvitec.TradosIntegration.TMServer.Resources
{
    class MultiTermServerAdapter
    {
        private TermbaseRepository repository;
        public MultiTermServerAdapter(string url, string userName, string password)
        {
            // The COM class is found by its CLSID, so the MultiTerm client must be registered on
            // the machine or this throws before any connection is tried.
            var application = (Application)Activator.CreateInstance( Marshal.GetTypeFromCLSID( new Guid("DE9C39C5-7957-46C5-9DC9-B1B68CA55577") ));
            repository = application.ServerRepository;
            repository.Location = url;
            repository.Connect(userName, password);
        }

        public List<Resource> ListResources(ResourceFilter filter)
        {
            List<Resource> resourcesListResult = new List<Resource>();
            for (int i = 0 ; i < repository.Termbases.Count; i++)
            {
                Termbase termbase = repository.Termbases[i];
                List<TermBaseLanguage> tbLanguageList = new List<TermBaseLanguage>(); 
                for(int j = 0; j < termbase.Definition.Indexes.Count; j++)
                {
                    // Locales are lowercased, and TermBaseLanguage equality compares only the
                    // first two letters, so "EN-US" becomes "en-us" and equals another index's
                    // "en-gb".
                    var locale = termbase.Definition.Indexes[j].Locale.ToLower();
                    tbLanguageList.Add(TermBaseLanguage.From(locale));
                }
                // This six-argument overload takes the GUID first, so the termbase name serves as
                // both GUID and name; path and customer are empty strings, so FullPath gives just
                // ".sdltb" and IsAnyCustomer returns false.
                Resource resource = ResourceFactory.CreateTermBase(termbase.Name, "", termbase.Name, "", tbLanguageList, termbase.Information.Description);
                
                if (filter.ToPredicate().Invoke(resource))
                {
                    resourcesListResult.Add(resource);
                }
            }
            return resourcesListResult;
        }

        public  DownloadExternalTBResponse Download(String name)
        {
            //Find the right TB
            for (int i = 0; i < repository.Termbases.Count; i++)
            {
                Termbase termbase = repository.Termbases[i];
                // Ordinal, case-sensitive comparison; the first termbase with this exact name
                // wins.
                if(termbase.Name.Equals(name))
                {
                    var exportDefinition = termbase.ExportDefinitions["Default export definition"];
                    // The content goes through a temp file because the extract writes to disk; the
                    // file is deleted once its bytes are read, or the extract or read has failed.
                    String filename = Path.GetTempFileName();
                    try
                    {
                        termbase.ExtractToFile(filename);
                        byte[] content = File.ReadAllBytes(filename);
                        return new DownloadExternalTBResponse() { Name = termbase.Name, InitialContent = content };
                    }
                    finally
                    {
                        File.Delete(filename);
                    }
                }
            }
            // Reached only when no termbase has exactly this name.
            throw new TradosInternalException("Cannot find external TB of name: " + name, null);
        }

        public void Disconnect()
        {
            if(repository != null && repository.IsConnected) repository.Disconnect();
        }
    }
}
