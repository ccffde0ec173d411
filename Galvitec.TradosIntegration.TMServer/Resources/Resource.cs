/*
 * Represents one translation memory or term base as a descriptor plus the location of its files.
 * GUID, name, description, type and languages are read through the wrapped ResourceDescriptor,
 * while customer and path live on the Resource itself. Instances come only from the nested
 * ResourceAssembler, which can reach the private constructor and setters; the path then drives
 * saving the descriptor, finding the resource file and removing it.
 */
using Galvitec.TradosIntegration.TMServer.Resources.Removing;
using System.Collections.Generic;
using System.IO;

namespace Galvitec.TradosIntegration.TMServer.Resources
{
    public class Resource
    {

        private readonly ResourceDescriptor resourceDescriptor;

        public string Name
        {
            get { return resourceDescriptor.Name; }
        }

        /// <summary>
        /// Shared stem of both files: the descriptor is saved at this path plus ".xml", and the
        /// resource file sits at this path plus its type's extension.
        /// </summary>
        private string PathWithoutFileExtension { get; set; }

        public string Customer { get; private set; }

        public string Guid
        {
            get { return resourceDescriptor.Guid; }
        }

        public string Description
        {
            get { return resourceDescriptor.Description; }
        }

        public ResourceType ResourceType
        {
            get { return resourceDescriptor.GetResourceType(); }
        }

        public string SourceLanguage
        {
            get { return resourceDescriptor.GetSourceLanguage(); }
        }

        public string TargetLanguage
        {
            get { return resourceDescriptor.GetTargetLanguage(); }
        }

        public List<string> Languages
        {
            get { return resourceDescriptor.GetLanguages();  }
        }

        private Resource(ResourceDescriptor resourceDescriptor)
        {
            this.resourceDescriptor = resourceDescriptor;
        }

        /// <summary>
        /// A null customer means the resource is not tied to one customer; an empty string counts
        /// as a customer.
        /// </summary>
        public bool IsAnyCustomer()
        {
            return Customer == null;
        }

        public void SaveDescriptor()
        {
            resourceDescriptor.Serialize(PathWithoutFileExtension);
        }

        public void ChangeDescription(string newDescription)
        {
            // The description changes in memory before saving, so if SaveDescriptor throws, the
            // object holds the new text while the file keeps the old.
            resourceDescriptor.Description = newDescription;
            SaveDescriptor();
        }

        public string FullPath()
        {
            // For example, "tms/a/MyTm" for a translation memory gives "tms/a/MyTm.sdltm".
            return PathWithoutFileExtension + resourceDescriptor.ResourceFileExtension();
        }

        public bool IsSourceLanguageEqualTo(string language)
        {
            return this.resourceDescriptor.IsSourceLanguageEqualTo(language);
        }

        public bool IsTargetLanguageEqualTo(string language)
        {
            return this.resourceDescriptor.IsTargetLanguageEqualTo(language);
        }

        public void Remove()
        {
            // The whole directory holding the resource file is passed to the remover, not just the
            // file.
            new SafeResourceRemover(Path.GetDirectoryName(this.FullPath())).Delete();
        }

        public class ResourceAssembler
        {

            private readonly Resource resource;

            private ResourceAssembler(ResourceDescriptor resourceDescriptor)
            {
                resource = new Resource(resourceDescriptor);
            }

            public static ResourceAssembler FromDescriptor(ResourceDescriptor resourceDescriptor)
            {
                return new ResourceAssembler(resourceDescriptor);
            }

            public ResourceAssembler WithCustomer(string customer)
            {
                resource.Customer = customer;
                return this;
            }

            public ResourceAssembler WithPathWithoutFileExtension(string path)
            {
                resource.PathWithoutFileExtension = path;
                return this;
            }

            public Resource Build()
            {
                // Every call returns the same instance, so With calls made after Build still
                // change the built resource.
                return resource;
            }
        }
    }
}
