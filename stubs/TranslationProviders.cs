// Stand-in for the translation tool's translation-provider registry (Sdl.LanguagePlatform.TranslationMemoryApi):
// a plain registry of provider factories, each found by the scheme of a provider URI. Not the real API.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Sdl.LanguagePlatform.TranslationMemoryApi
{
    public enum TranslationMethod { TranslationMemory, MachineTranslation, Other }

    public class TranslationProviderInfo
    {
        public string Name { get; set; }
        public TranslationMethod TranslationMethod { get; set; }
    }

    public interface ITranslationProviderFactory
    {
        bool SupportsTranslationProviderUri(Uri translationProviderUri);
        TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState);
    }

    /// <summary>A provider known by the URI schemes it serves.</summary>
    public class SchemeTranslationProviderFactory : ITranslationProviderFactory
    {
        private readonly string[] schemes;
        private readonly TranslationProviderInfo info;

        public SchemeTranslationProviderFactory(string name, TranslationMethod method, params string[] schemes)
        {
            this.schemes = schemes;
            info = new TranslationProviderInfo { Name = name, TranslationMethod = method };
        }

        public bool SupportsTranslationProviderUri(Uri translationProviderUri)
        {
            return schemes.Contains(translationProviderUri.Scheme, StringComparer.OrdinalIgnoreCase);
        }

        public TranslationProviderInfo GetTranslationProviderInfo(Uri translationProviderUri, string translationProviderState)
        {
            return info;
        }
    }

    public static class TranslationProviderManager
    {
        /// <summary>
        /// This stub has a fixed list of three factories, matched only by URI scheme. The real
        /// manager gathers its factories from the installed translation-provider plug-ins.
        /// </summary>
        private static readonly List<ITranslationProviderFactory> factories = new List<ITranslationProviderFactory>
        {
            new SchemeTranslationProviderFactory("File-based translation memory", TranslationMethod.TranslationMemory, "sdltm.file", "file"),
            new SchemeTranslationProviderFactory("Server-based translation memory", TranslationMethod.TranslationMemory, "sdltm.http", "sdltm.https"),
            new SchemeTranslationProviderFactory("Machine translation", TranslationMethod.MachineTranslation, "mt", "mtcredential"),
        };

        public static ITranslationProviderFactory[] GetTranslationProviderFactories()
        {
            return factories.ToArray();
        }

        public static ITranslationProviderFactory GetTranslationProviderFactory(Uri translationProviderUri)
        {
            return factories.FirstOrDefault(f => f.SupportsTranslationProviderUri(translationProviderUri));
        }
    }
}
