/*
 * Creates translation memories and term bases on disk and registers them with the keeper. Each
 * creation first refuses a name already listed for the same customer, or for no customer, and
 * resource kind. It then makes a fresh GUID-named folder, builds the resource, writes its file,
 * saves its descriptor, adds it to the keeper and returns the GUID. An empty or null customer name
 * counts as none, and the resource lands under the shared "any" folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Galvitec.TradosIntegration.TMServer.Exceptions;
using Galvitec.TradosIntegration.TMServer.Resources.Searching;

namespace Galvitec.TradosIntegration.TMServer.Resources.Creating
{
    /// <summary>
    /// Stores new resources where ResourceLoader reads them back:
    /// &lt;TmsDirectory&gt;/any/ or &lt;TmsDirectory&gt;/customers/&lt;customer&gt;/, then tm/ or tb/, then a folder of
    /// the resource's own holding its file and its descriptor.
    /// </summary>
    public class ResourceCreator
    {
        private readonly string tmsDirectory;
        private readonly TradosWorker tradosWorker;
        /// <summary>
        /// The keeper serves both the duplicate check and the registration of each new resource.
        /// </summary>
        private readonly ResourcesKeeper keeper;

        public ResourceCreator(string tmsDirectory, TradosWorker tradosWorker, ResourcesKeeper keeper)
        {
            this.tmsDirectory = tmsDirectory;
            this.tradosWorker = tradosWorker;
            this.keeper = keeper;
        }

        public string CreateTranslationMemory(string tmName, string customerName, string sourceLanguage, string targetLanguage, string description)
        {
            return CreateTranslationMemory(tmName, customerName, sourceLanguage, targetLanguage, description, null);
        }

        /// <summary>Without content the empty TM file is made by the translation tool.</summary>
        public string CreateTranslationMemory(string tmName, string customerName, string sourceLanguage, string targetLanguage, string description, byte[] content)
        {
            // Empty and null customer names mean the same thing: a resource without a customer.
            string customer = string.IsNullOrEmpty(customerName) ? null : customerName;
            // The duplicate check runs before any folder is created, so a rejected request leaves
            // nothing on disk.
            if (Exists(tmName, customer, ResourceType.TranslationMemory))
            {
                throw new TranslationMemoryAlreadyExistsException(tmName, customer);
            }
            Guid guid = Guid.NewGuid();
            // Example: tmsDirectory "/tms", customer "c1" and name "Legal" give
            // "/tms/customers/c1/tm/<guid>/Legal". The factory gets this path without an
            // extension, unlike term bases.
            string pathWithoutExtension = NewResourcePath(customer, "tm", guid, tmName);
            Resource resource = ResourceFactory.CreateTranslationMemory(guid, pathWithoutExtension, tmName, customer,
                TranslationMemoryLanguage.From(sourceLanguage), TranslationMemoryLanguage.From(targetLanguage), description);
            if (content == null)
            {
                // The folder already exists here because NewResourcePath created it, so the tool
                // only has to write the file itself.
                tradosWorker.CreateTranslationMemory(resource.FullPath(), sourceLanguage, targetLanguage, description);
            }
            else
            {
                File.WriteAllBytes(resource.FullPath(), content);
            }
            return Register(resource);
        }

        public string CreateTermBase(string tbName, string customerName, List<string> languages, string description, byte[] content)
        {
            string customer = string.IsNullOrEmpty(customerName) ? null : customerName;
            if (Exists(tbName, customer, ResourceType.TermBase))
            {
                throw new TermBaseAlreadyExistsException(tbName, customer);
            }
            Guid guid = Guid.NewGuid();
            // Term bases get the extension appended here and the GUID passed as a string, whereas
            // TMs hand the factory the Guid and a path without an extension.
            Resource resource = ResourceFactory.CreateTermBase(guid.ToString(), NewResourcePath(customer, "tb", guid, tbName) + ResourceType.TermBase.FileExtension,
                tbName, customer, languages.Select(TermBaseLanguage.From).ToList(), description);
            // Unlike TMs, term bases always take their bytes from the caller; no tool-made empty
            // file is produced.
            File.WriteAllBytes(resource.FullPath(), content);
            return Register(resource);
        }

        private bool Exists(string name, string customer, ResourceType type)
        {
            // The check is per name, customer and kind, so a TM and a term base may share a name.
            var filter = new ResourceFilter { Name = name, Customer = customer, WithoutCustomer = customer == null, ResourceType = type };
            return keeper.List(filter).Any();
        }

        private string NewResourcePath(string customer, string kindFolder, Guid guid, string name)
        {
            string owner = customer == null ? Path.Combine(tmsDirectory, "any") : Path.Combine(tmsDirectory, "customers", customer);
            string folder = Path.Combine(owner, kindFolder, guid.ToString());
            // CreateDirectory also creates any missing owner and kind folders. The fresh GUID
            // keeps two resources of the same name apart on disk.
            Directory.CreateDirectory(folder);
            return Path.Combine(folder, name);
        }

        private string Register(Resource resource)
        {
            // The descriptor is written before the keeper learns of the resource, so any listed
            // resource already has its descriptor on disk.
            resource.SaveDescriptor();
            keeper.AddResource(resource);
            return resource.Guid;
        }
    }
}
