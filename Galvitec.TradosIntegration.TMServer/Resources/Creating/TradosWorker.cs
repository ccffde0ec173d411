/*
 * Creates a translation memory by packing its path, language pair and description into a
 * CreateNewResourceJob and passing that job to the core's worker pool through
 * executeSynchronously.
 */
using Galvitec.TradosIntegration.Core;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Galvitec.TradosIntegration.Core.Exposition.Jobs;
using Galvitec.TradosIntegration.Core.Exposition.Threads;

namespace Galvitec.TradosIntegration.TMServer.Resources.Creating
{
    /// <summary>
    /// Makes resource files with the translation tool, in a worker process of the core's pool.
    /// </summary>
    public class TradosWorker
    {
        public void CreateTranslationMemory(string path, string sourceLanguage, string targetLanguage, string description)
        {
            // The description is not a job property of its own: it travels as the only entry of
            // the options map, under the key "description".
            AgentWorkerPool.executeSynchronously(new CreateNewResourceJob
            {
                Path = path,
                SourceLanguage = sourceLanguage,
                TargetLanguage = targetLanguage,
                OptionsMapAdapter = new OptionsMapAdapter(new[] { new MapItem { key = "description", value = description } })
            });
        }
    }
}
