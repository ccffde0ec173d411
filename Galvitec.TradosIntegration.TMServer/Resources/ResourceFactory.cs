/*
 * Builds Resource objects, either from a descriptor already saved on disk or from new values. The
 * path-based methods strip the resource file's extension and load the matching ".xml" descriptor.
 * They return an unfinished assembler, so the caller can still add a customer before Build. The
 * create methods fill a fresh descriptor, with a new random GUID unless one is given, and return a
 * built resource without saving anything.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Galvitec.TradosIntegration.TMServer.Resources
{
    class ResourceFactory
    {

        public static Resource.ResourceAssembler CreateTranslationMemoryAssemblerForPath(string resourcePath)
        {
            // For "tms/a/MyTm.sdltm" this gives "tms/a/MyTm", and the descriptor is read from
            // "tms/a/MyTm.xml".
            var pathWithoutExtension = PathWithoutExtension(resourcePath);
            return Resource.ResourceAssembler.FromDescriptor(TranslationMemoryDescriptor.Deserialize(pathWithoutExtension))
                .WithPathWithoutFileExtension(pathWithoutExtension);
        }

        public static Resource.ResourceAssembler CreateTermBaseAssemblerForPath(string resourcePath)
        {
            var pathWithoutExtension = PathWithoutExtension(resourcePath);
            return Resource.ResourceAssembler.FromDescriptor(TermBaseDescriptor.Deserialize(pathWithoutExtension))
                .WithPathWithoutFileExtension(pathWithoutExtension);
        }

        /// <summary>
        /// Null or empty input gives an empty string; otherwise the directory and the file name
        /// without its extension are rejoined with the platform separator.
        /// </summary>
        private static string PathWithoutExtension(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return string.Empty;
            }
            var directoryName = Path.GetDirectoryName(path);
            var filename = Path.GetFileNameWithoutExtension(path);
            return Path.Combine(directoryName, filename);
        }

        public static Resource CreateTranslationMemory(string tmPathWithoutFileExtension, string tmName, string customerName,
            TranslationMemoryLanguage sourceLanguage, TranslationMemoryLanguage targetLanguage,
            string description)
        {
            // A random GUID is created here; the overload below stores it in the default
            // hyphenated string form.
            return CreateTranslationMemory(System.Guid.NewGuid(), tmPathWithoutFileExtension, tmName, customerName,
                sourceLanguage, targetLanguage, description);
        }

        public static Resource CreateTranslationMemory(Guid guid, string tmPathWithoutFileExtension, string tmName, string customerName,
            TranslationMemoryLanguage sourceLanguage, TranslationMemoryLanguage targetLanguage,
            string description)
        {
            // The path is used as given, so it must already lack the extension; CreateTermBase
            // strips it instead.
            return Resource.ResourceAssembler
                .FromDescriptor(new TranslationMemoryDescriptor
                {
                    Name = tmName,
                    Description = description,
                    Guid = guid.ToString(),
                    SourceLanguage = sourceLanguage,
                    TargetLanguage = targetLanguage
                })
                .WithCustomer(customerName)
                .WithPathWithoutFileExtension(tmPathWithoutFileExtension)
                .Build();
        }

        public static Resource CreateTermBase(string tbPath, string tbName, string customerName,
            List<TermBaseLanguage> languages, string description)
        {
            return CreateTermBase(System.Guid.NewGuid().ToString(), tbPath, tbName, customerName, languages, description);
        }

        public static Resource CreateTermBase(string guid, string tbPath, string tbName, string customerName,
            List<TermBaseLanguage> languages, string description)
        {
            // The term base path goes through PathWithoutExtension, so both "tms/b/Tb.sdltb" and
            // "tms/b/Tb" end up as "tms/b/Tb".
            return Resource.ResourceAssembler.FromDescriptor(new TermBaseDescriptor
            {
                Name = tbName,
                Description = description,
                Guid = guid,
                Languages = languages
            })
            .WithCustomer(customerName)
            .WithPathWithoutFileExtension(PathWithoutExtension(tbPath))
            .Build();
        }
    }
}
