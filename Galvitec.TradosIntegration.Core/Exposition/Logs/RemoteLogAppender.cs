/*
 * A log4net appender that stores each rendered event and its level in the current thread's
 * RequestContext buffer.
 */
using System.Linq;
using log4net.Appender;
using log4net.Core;

namespace Galvitec.TradosIntegration.Core.Exposition.Logs
{
    public class RemoteLogAppender : AppenderSkeleton
    {
        protected override void Append(log4net.Core.LoggingEvent loggingEvent)
        {
            RequestContext.Append(loggingEvent.Level + "", RenderLoggingEvent(loggingEvent));
        }
    }
}
