using Galvitec.TradosIntegration.Core.Exposition.Threads;

namespace Galvitec.TradosIntegration.Core.Exposition.Monitoring
{
    /// <summary>
    /// Tells the tray app how many jobs wait and whether the service's worker pool runs.
    /// </summary>
    public class MonitoringService : IMonitoringService
    {
        public int GetRequestQueueSize()
        {
            return AgentWorkerPool.QueueSize;
        }

        public bool IsApplicationRunning()
        {
            return AgentWorkerPool.IsRunning;
        }
    }
}
