/*
 * Loads the project at ProjectPath and publishes it to serverUrl under the given organization with
 * the given credentials. It then returns a publishProjectResultType filled from RequestContext.
 * Locking comes from JobUsingProject, whose hook locks the project GUID.
 */
using System;
using log4net;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Galvitec.TradosIntegration.Core.Exposition.Logs;

namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    [Serializable]
    class PublishProjectJob: JobUsingProject
    {
        public string serverUrl { get; set; }
        public string userName { get; set; }
        public string password { get; set; }
        public string organization { get; set; }

        public override object execute()
        {
            var tradosProjectAdapter = new TradosProjectAdapter(ProjectPath);

            LogManager.GetLogger(typeof(PublishProjectJob)).Info("Publishing project with credentials: " + userName);
            tradosProjectAdapter.publishProject(serverUrl, userName, password, organization);
            publishProjectResultType response = new publishProjectResultType();
            RequestContext.PopulateTo(response);

            return response;
        }
    }
}
