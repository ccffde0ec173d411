/*
 * Shows a notification-area icon whose menu and icon track the status of the service. The
 * constructor runs in a set order. It builds the UI, which also captures the UI thread's
 * SynchronizationContext. It then wires the handlers, and only then initializes the controller, so
 * the handlers are attached before the first status event. Status events arrive on a pool thread,
 * and each handler uses Send to run its UI changes on the captured context. After a start, the
 * handler also probes the monitoring service and stops the service if the probe fails.
 */
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using log4net;
using Galvitec.TradosIntegration.Core.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Monitoring;
using Galvitec.TradosIntegration.TrayApp.Properties;

namespace Galvitec.TradosIntegration.TrayApp
{
    public class TrayApplicationContext : ApplicationContext
    {
        /// <summary>
        /// The NotifyIcon is added to this container.
        /// </summary>
        private readonly Container _components;
        private SynchronizationContext _uiContext;
        private NotifyIcon _notifyIcon;
        private readonly TradosServiceController _tradosServiceController;

        private ToolStripMenuItem _startButton;
        private ToolStripMenuItem _stopButton;
        private ToolStripMenuItem _exitButton;
        private ToolStripMenuItem _settingsButton;
        private ToolStripMenuItem _aboutButton;
        private static readonly ILog log = LogManager.GetLogger(typeof(TrayApplicationContext));

        private const string BalloonServiceStartMessage = "The service is running";
        private const string BalloonServiceStopMessage = "The service is not running";
        private const string BalloonTitle = "GALVITEC Agent";

        /// <summary>
        /// {0} receives the exception message.
        /// </summary>
        private const string POSSIBLE_WRONG_TRADOS_VERSION_MESSAGE = "SDL Trados Studio 2015, 2017, 2019 or 2021 is required.\nMake sure that configuration is correct.\nDetailed message: {0}";

        public TrayApplicationContext()
        {
            _components = new Container();
            _tradosServiceController = new TradosServiceController();

            CreateUiElements();
            WireUpEventHandlers();

            // Initialize may block for up to about 100 seconds while a start is pending. Because
            // this constructor runs as the argument to Application.Run, that wait happens before
            // the message loop starts.
            _tradosServiceController.Initialize();
        }

        private void CreateUiElements()
        {
            _notifyIcon = new NotifyIcon(_components)
            {
                ContextMenuStrip = new ContextMenuStrip(),
                Icon = Resources.Power,
                Text = Resources.DefaultToolTip,
                Visible = true
            };

            _notifyIcon.ContextMenuStrip.Opening += ContextMenuOpenHandler;
            _notifyIcon.DoubleClick += IconDoubleClickHandler;
            BuildContextMenu();
            // This is read after the ContextMenuStrip exists, because creating a WinForms control
            // installs the WinForms synchronization context on this thread. Read too early, it may
            // be null.
            _uiContext = SynchronizationContext.Current;
        }

        private void BuildContextMenu()
        {
            _startButton = new ToolStripMenuItem("Start");
            _stopButton = new ToolStripMenuItem("Stop");
            _exitButton = new ToolStripMenuItem("Exit");
            _settingsButton = new ToolStripMenuItem("Settings");
            _aboutButton = new ToolStripMenuItem("About");

            _notifyIcon.ContextMenuStrip.Items.Add(_startButton);
            _notifyIcon.ContextMenuStrip.Items.Add(_stopButton);
            _notifyIcon.ContextMenuStrip.Items.Add(_settingsButton);
            _notifyIcon.ContextMenuStrip.Items.Add(_aboutButton);
            _notifyIcon.ContextMenuStrip.Items.Add(new ToolStripSeparator());
            _notifyIcon.ContextMenuStrip.Items.Add(_exitButton);
        }

        private void WireUpEventHandlers()
        {
            _startButton.Click += (s, e) => _tradosServiceController.StartService();
            _stopButton.Click += (s, e) => _tradosServiceController.StopService();
            // Each click opens a new form instance. Settings receives this context.
            _aboutButton.Click += (s, e) => new About().Show();
            _settingsButton.Click += (s, e) => new Settings(this).Show();
            _tradosServiceController.ServiceStarted += ServiceStartedHandler;
            _tradosServiceController.ServiceStopped += ServiceStoppedHandler;
            _exitButton.Click += (s, e) => Application.Exit();
        }

        /// <summary>
        /// Double-clicking the icon does the same as the About menu item.
        /// </summary>
        private void IconDoubleClickHandler(object sender, EventArgs e)
        {
            new About().Show();
        }

        private void ContextMenuOpenHandler(object sender, CancelEventArgs e)
        {
            _notifyIcon.ContextMenuStrip.Show();
        }

        private void ServiceStoppedHandler(object sender, EventArgs e)
        {
            // Send blocks the polling thread until the UI update has finished.
            _uiContext.Send(s =>
            {
                _startButton.Enabled = true;
                _stopButton.Enabled = false;
                _settingsButton.Enabled = false;
                _notifyIcon.Icon = Resources.Power;
                ShowBalloonMessage(BalloonTitle, BalloonServiceStopMessage);
            }, null);
        }
        
        private void ServiceStartedHandler(object sender, EventArgs e)
        {
            // The UI is updated before the probe below runs. So the menu and icon show "running"
            // even if the probe then fails.
            _uiContext.Send(s =>
            {
                _startButton.Enabled = false;
                _stopButton.Enabled = true;
                _settingsButton.Enabled = true;
                _notifyIcon.Icon = Resources.Play;
                ShowBalloonMessage(BalloonTitle, BalloonServiceStartMessage);

            }, null);

            // This probe runs on the polling thread, so polling pauses until it finishes. If it
            // fails, the service is stopped and the next poll raises ServiceStopped.
            try
            {
                IMonitoringService service = new ConfigurationAccessPoint().getMonitoringServiceFactory().CreateChannel();
                // If the channel does not implement IDisposable, the as-cast yields null and the
                // using block disposes nothing.
                using (service as IDisposable)
                {
                    // The result is discarded; only whether the call throws matters.
                    service.IsApplicationRunning();
                }
            }
            catch (Exception exc)
            {
                _tradosServiceController.StopService();
                reportPossibleWrongTradosVersionMessage(exc);
            }

        }

        public void ShowBalloonMessage(string title, string text)
        {
            _notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
            _notifyIcon.BalloonTipTitle = title;
            _notifyIcon.BalloonTipText = text;
            // The balloon is shown for 5000 ms.
            _notifyIcon.ShowBalloonTip((int)TimeSpan.FromSeconds(5).TotalMilliseconds);
        }

        /// <summary>
        /// The error is logged together with the exception before the message box is shown, so the
        /// log entry exists even while the box waits for the user.
        /// </summary>
        public static void reportPossibleWrongTradosVersionMessage(Exception exc)
        {
            string message = string.Format(POSSIBLE_WRONG_TRADOS_VERSION_MESSAGE, exc.Message);
            log.Error(message, exc);
            MessageBox.Show(message);
        }
    }
}
