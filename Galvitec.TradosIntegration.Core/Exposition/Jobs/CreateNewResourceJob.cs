/*
 * Constructs a TranslationMemoryAdapter at Path for the given source and target culture names with
 * the supplied options, discards it and returns null, so all of the work happens in that
 * constructor. GetCultureInfo throws CultureNotFoundException for an unknown culture name, and
 * every job of this type reports the same fixed log file name.
 */
using System;
using System.Globalization;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;

namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    [Serializable]
    public class CreateNewResourceJob: AsynchronousJob
    {
        public override object execute()
        {
            new TranslationMemoryAdapter(Path, CultureInfo.GetCultureInfo(SourceLanguage),
                CultureInfo.GetCultureInfo(TargetLanguage), OptionsMapAdapter);

            return null;
        }

        public override string logFile()
        {
            return "createresource_logfile";
        }

        public string TargetLanguage { get; set; }
        public string SourceLanguage { get; set; }
        public string Path { get; set; }
        public OptionsMapAdapter OptionsMapAdapter { get; set; }
    }
}
