/*
 * Base for jobs that work on one existing project, identified by ProjectPath and ProjectGuid. The
 * log file is named by the GUID, and the pre-thread lock hook locks the GUID string, so jobs on
 * the same project use one key.
 */
using System;
using Galvitec.TradosIntegration.Core.Exposition.Concurrency;

namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    [Serializable]
    public abstract class JobUsingProject : AsynchronousJob
    {
        public string ProjectPath { get; set; }
        public Guid ProjectGuid { get; set; }

        public override string logFile()
        {
            return this.ProjectGuid.ToString();
        }

        protected override void lockResourcesBeforeAcquiringNewThread()
        {
            GlobalNotInterpreterLock.Instance.LockResource(ProjectGuid.ToString());
        }
    }
}
