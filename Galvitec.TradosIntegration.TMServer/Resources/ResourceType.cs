/*
 * Fixed set of resource kinds, each carrying its resource file's extension; the private
 * constructor limits it to the two static instances, which compare by reference and come out of
 * Values in declaration order.
 */
namespace Galvitec.TradosIntegration.TMServer.Resources
{
    using System.Collections.Generic;

    public class ResourceType
    {
        public static readonly ResourceType TranslationMemory = new ResourceType(".sdltm");

        public static readonly ResourceType TermBase = new ResourceType(".sdltb");

        public readonly string FileExtension;

        private ResourceType(string fileExtension)
        {
            this.FileExtension = fileExtension;
        }

        public static IEnumerable<ResourceType> Values()
        {
            yield return TranslationMemory;

            yield return TermBase;
        }
    }
}
