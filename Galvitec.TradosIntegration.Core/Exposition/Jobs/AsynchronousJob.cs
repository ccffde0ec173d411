/*
 * Base for serializable jobs: subclasses supply execute and a log file name and may override the
 * lock and unlock hooks. Both executeInsideLocking overloads run the delegate after the lock hook,
 * then in a finally block call ReleaseResources followed by unlockAcquiredResources, so cleanup
 * runs even when the delegate throws.
 */
using System;
using Galvitec.TradosIntegration.Core.Exposition.Concurrency;

namespace Galvitec.TradosIntegration.Core.Exposition.Jobs
{
    [Serializable]
    public abstract class AsynchronousJob
    {
        public abstract object execute();
        public abstract string logFile();

        protected virtual void lockResourcesBeforeAcquiringNewThread()
        {
        }

        protected virtual void unlockAcquiredResources()
        {
        }

        public object executeInsideLocking(Func<object> method)
        {
            // The lock hook runs outside the try, so if it throws, neither cleanup call runs.
            lockResourcesBeforeAcquiringNewThread();
            try
            {
                return method();
            }
            finally
            {
                GlobalNotInterpreterLock.Instance.ReleaseResources();
                unlockAcquiredResources();
            }
        }

        public void executeInsideLocking(Action method)
        {
            lockResourcesBeforeAcquiringNewThread();
            try
            {
                method();
            }
            finally
            {
                GlobalNotInterpreterLock.Instance.ReleaseResources();
                unlockAcquiredResources();
            }
        }
    }
}
