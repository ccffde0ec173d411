/*
 * Holds per-thread request state: a buffer of log lines filled by RemoteLogAppender, and the set
 * of resource names locked by GlobalNotInterpreterLock. The PopulateTo overloads turn the buffered
 * lines into LogEvent items on a response or fault detail. Clear drops both stores for the current
 * thread. Both fields are ThreadStatic, so state set on one thread is invisible on another, and on
 * a reused thread it remains until Clear runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net.Core;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;

namespace Galvitec.TradosIntegration.Core.Exposition.Logs
{
    /// <summary>
    /// Inside this namespace the name binds to this class and not to log4net.Core.LoggingEvent,
    /// since types of the enclosing namespace take precedence over using imports.
    /// </summary>
    [Serializable]
    public class LoggingEvent
    {
        public string Line { get; set; }
        public string Level { get; set; }
    }

    public class RequestContext
    {

        /// <summary>
        /// ThreadStatic fields start null on each thread, which is why every accessor creates them
        /// lazily.
        /// </summary>
        [ThreadStatic]
        public static List<LoggingEvent> Buffer;
        [ThreadStatic]
        private static HashSet<string> LockedResources;


        public static void MarkResourceAsLocked(string resource)
        {
            InitLockResources();
            // A set, so marking the same name twice keeps a single entry.
            LockedResources.Add(resource);
        }

        public static void ReleaseResource(string resource)
        {
            InitLockResources();
            LockedResources.Remove(resource);
        }

        public static List<string> GetLockedResources()
        {
            InitLockResources();
            return LockedResources.ToList();
        }

        private static void InitLockResources()
        {
            if (LockedResources == null)
            {
                LockedResources = new HashSet<string>();
            }
        }

        public static void Append(string level, string line)
        {
            if (Buffer == null)
            {
                Buffer = new List<LoggingEvent>();
            }

            LoggingEvent log = new LoggingEvent();
            log.Level = level;
            log.Line = line;
            Buffer.Add(log);
        }

        /// <summary>
        /// Only forgets the names; the mutexes stay held, so ReleaseResources must run before Clear
        /// if they are to be freed.
        /// </summary>
        public static void Clear()
        {
            Buffer = null;
            LockedResources = null;
        }

        static public BaseResponse PopulateTo(BaseResponse response)
        {
            if (response.logs != null)
            {
                // Buffered lines come before any logs already present on the response.
                response.logs = GetLogsAsArray().Concat(response.logs).ToArray();
            }
            else
            {
                response.logs = GetLogsAsArray();
            }
            return response;
        }

        static public System.ServiceModel.FaultException<InvalidArgumentFault> PopulateTo(System.ServiceModel.FaultException<InvalidArgumentFault> e)
        {
            if (e.Detail.content == null)
            {
                e.Detail.content = new InvalidArgumentFaultType();
            }
            // Any logs already in the fault detail are replaced, not merged.
            e.Detail.content.logs = GetLogsAsArray();
            return e;
        }

        static public System.ServiceModel.FaultException<InternalFault> PopulateTo(System.ServiceModel.FaultException<InternalFault> e)
        {
            if (e.Detail.content == null)
            {
                e.Detail.content = new InternalFaultType();
            }
            e.Detail.content.logs = GetLogsAsArray();
            return e;
        }

        /// <summary>
        /// Appends lines gathered elsewhere, e.g. on another thread, to this thread's buffer.
        /// </summary>
        public static void AddLogsFrom(List<LoggingEvent> logs)
        {
            if (Buffer == null)
            {
                Buffer = new List<LoggingEvent>();
            }

            Buffer.AddRange(logs);
        }

        /// <summary>
        /// Returns an empty array, never null, when nothing was buffered.
        /// </summary>
        private static LogEvent[] GetLogsAsArray()
        {
            List<LogEvent> retVal = new List<LogEvent>();

            if (Buffer != null)
            {
                foreach (var item in Buffer)
                {
                    LogEvent log = new LogEvent();
                    log.content = item.Line;
                    log.level = item.Level;
                    retVal.Add(log);
                }
            }

            return retVal.ToArray();
        }
    }
}
