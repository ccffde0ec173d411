/*
 * Base for the XML metadata kept next to each resource file, holding the GUID, name and
 * description shared by both kinds. Subclasses supply the resource type and the language checks.
 * Each subclass adds a static Deserialize that calls the generic one here with its own type, and
 * Serialize writes the descriptor back to the path plus ".xml".
 */
using Galvitec.TradosIntegration.TMServer.Exceptions;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace Galvitec.TradosIntegration.TMServer.Resources
{
    public abstract class ResourceDescriptor
    {
        public string Guid { get; set; }

        public string Description { get; set; }

        public string Name { get; set; }

        private const string ResourceDescriptorExtension = ".xml";

        public void Serialize(string pathToSerialize)
        {
            try
            {
                // GetType rather than the base type, so the subclass's own properties, such as its
                // languages, are written too.
                var xmlSerializer = new XmlSerializer(GetType());
                // StreamWriter creates the file, or overwrites one that already exists.
                using (var writer = new StreamWriter(FullPath(pathToSerialize)))
                {
                    xmlSerializer.Serialize(writer, this);
                }
            }
            catch (PathTooLongException e)
            {
                // PathTooLongException derives from IOException, so its catch must stay first;
                // otherwise a long path would be reported as a persisting error instead of a name
                // problem.
                throw new ResourceNameTooLongException( $"Name: {Name} is too long, plase try whith shorter name", e);
            }
            catch (System.UnauthorizedAccessException e)
            {
                throw new ResourcePersistingException($"Cannot serialize resource descriptor into file with path: {FullPath(pathToSerialize)}", e);
            }
            catch (System.IO.IOException e)
            {
                throw new ResourcePersistingException($"Cannot serialize resource descriptor into file with path: {FullPath(pathToSerialize)}", e);
            }
        }

        private static string FullPath(string pathToSerializeWithoutExtension)
        {
            return pathToSerializeWithoutExtension + ResourceDescriptorExtension;
        }

        protected static T Deserialize<T>(string pathWithoutExtension) where  T: ResourceDescriptor
        {
            var xmlDeserializer = new XmlSerializer(typeof(T));
            // Unlike Serialize, read and parse errors are not wrapped here.
            using (var reader = new StreamReader(FullPath(pathWithoutExtension)))
            {
                return (T)xmlDeserializer.Deserialize(reader);
            }
        }

        public string ResourceFileExtension()
        {
            return GetResourceType().FileExtension;
        }

        public abstract bool IsSourceLanguageEqualTo(string sourceLanguage);

        public abstract bool IsTargetLanguageEqualTo(string targetLanguage);

        public abstract ResourceType GetResourceType();

        public abstract string GetSourceLanguage();

        public abstract string GetTargetLanguage();

        public abstract List<string> GetLanguages();

    }
}
