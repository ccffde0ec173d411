/*
 * Controls a Windows service whose name is read from TradosIntegrationWindowsService, and reports
 * changes in its status. Initialize must run before any other member. It builds the shared
 * ServiceController, waits out a pending start, starts the service if it is stopped, and then
 * queues PollServiceStatus on the thread pool. The poll refreshes the status every five seconds.
 * Whenever the status differs from the last one seen, it raises ServiceStarted or ServiceStopped
 * on that pool thread, until Stop signals it to end.
 */
using System;
using System.ServiceProcess;
using System.Threading;
using log4net;
using Galvitec.TradosIntegration.MainApp;

namespace Galvitec.TradosIntegration.TrayApp
{
    public class TradosServiceController
    {
        private ServiceController _controller;
        /// <summary>
        /// This is null until the first poll, so the first poll always raises exactly one event. It
        /// raises ServiceStarted if the service is running and ServiceStopped for any other status,
        /// pending states included.
        /// </summary>
        private ServiceControllerStatus? _status;
        /// <summary>
        /// Stop sets this event, and the poll loop waits on it between checks.
        /// </summary>
        private readonly ManualResetEvent _stopRequested = new ManualResetEvent(false);
        private static readonly ILog log = LogManager.GetLogger(typeof(TradosServiceController));

        public event EventHandler ServiceStarted;
        public event EventHandler ServiceStopped;

        public void Initialize()
        {
            // An instance is created only to read the service name it carries.
            string serviceName = new TradosIntegrationWindowsService().ServiceName;
            var permission = new ServiceControllerPermission(ServiceControllerPermissionAccess.Control, Environment.MachineName, serviceName);
            permission.Assert();
            _controller = new ServiceController(serviceName, Environment.MachineName);

            // 1000 tries at 100 ms each bounds the wait for a pending start to roughly 100
            // seconds.
            int limit = 1000;
            while (_controller.Status.Equals(ServiceControllerStatus.StartPending) && (limit > 0))
            {
                log.Warn("pending...");
                Thread.Sleep(100);
                // Status is cached by the controller, so it is read again before the next check.
                _controller.Refresh();
                limit--;
            }

            // A service that is neither running nor stopped, such as one that is stopping, is not
            // started here. The poll reports its status instead.
            if (!IsRunning())
            {
                log.Warn("starting service....");
                if (_controller.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    StartService();
                }
            }
            log.Warn("que status");
            ThreadPool.QueueUserWorkItem(PollServiceStatus);
        }
        
        public void StartService()
        {
            _controller.Start();
        }

        public void StopService()
        {
            _controller.Stop();
        }

        /// <summary>
        /// Each WaitForStatus throws a timeout exception if the status is not reached within 30
        /// seconds. So if the stop times out, Start is never called.
        /// </summary>
        public void RestartService()
        {
            TimeSpan timeout = TimeSpan.FromSeconds(30);

            _controller.Stop();
            _controller.WaitForStatus(ServiceControllerStatus.Stopped, timeout);
            
            _controller.Start();
            _controller.WaitForStatus(ServiceControllerStatus.Running, timeout);
        }

        public void Stop()
        {
            _stopRequested.Set();
        }

        /// <summary>
        /// Events are raised on this pool thread, not on the UI thread, so subscribers must marshal
        /// any UI work themselves.
        /// </summary>
        private void PollServiceStatus(object state)
        {
            do
            {
                _controller.Refresh();

                //check if status has changed
                if (_controller.Status != _status)
                {
                    _status = _controller.Status;

                    //report status change
                    if (_status == ServiceControllerStatus.Running)
                    {
                        OnServiceStarted();
                    }
                    else
                    {
                        OnServiceStopped();
                    }
                }

            } while (!_stopRequested.WaitOne(TimeSpan.FromSeconds(5)));
        }

        private bool IsRunning()
        {
            if (_controller.Status == ServiceControllerStatus.Running)
            {
                return true;
            }

            return false;
        }

        private void OnServiceStopped()
        {
            if (ServiceStopped != null)
            {
                ServiceStopped(this, EventArgs.Empty);
            }
        }

        private void OnServiceStarted()
        {
            if (ServiceStarted != null)
            {
                ServiceStarted(this, EventArgs.Empty);
            }
        }

    }

}
