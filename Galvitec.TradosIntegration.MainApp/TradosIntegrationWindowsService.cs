/*
 * Hosts the agent either as a Windows service or, with the argument "console", as a foreground
 * process that stops on SIGINT or SIGTERM. Starting brings up the worker pool first. It then opens
 * one WCF ServiceHost per service type, whose endpoints come from the application configuration,
 * and finally the HTTP file server, whose prefix and folder are app settings. Stopping tears these
 * down in reverse order: file server, hosts, then worker pool. The host list and the file server
 * field are the state that start and stop share.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using System.ServiceProcess;
using log4net;
using log4net.Config;
using Galvitec.TradosIntegration.Core;
using Galvitec.TradosIntegration.Core.Exposition.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.HttpServer;
using Galvitec.TradosIntegration.Core.Exposition.Monitoring;
using Galvitec.TradosIntegration.Core.Exposition.Threads;
using Galvitec.TradosIntegration.Core.FilesManagement;

namespace Galvitec.TradosIntegration.MainApp
{
    /// <summary>
    /// The agent's service: the worker pool, the SOAP endpoints of App.config (TradosService, TMServer,
    /// ConfigurationService, MonitoringService) and the HTTP file server.
    /// </summary>
    public class TradosIntegrationWindowsService : ServiceBase
    {
        public const string Name = "GalvitecTradosIntegrationAgent";
        private static readonly ILog log = LogManager.GetLogger(typeof(TradosIntegrationWindowsService));
        /// <summary>
        /// Holds the hosts opened by OnStart so that OnStop can close each one; it is cleared after
        /// closing so a later start begins from an empty list.
        /// </summary>
        private readonly List<ServiceHost> hosts = new List<ServiceHost>();
        private HttpFileServer fileServer;

        public TradosIntegrationWindowsService()
        {
            ServiceName = Name;
        }

        static void Main(string[] args)
        {
            var service = new TradosIntegrationWindowsService();
            // Without "console" among the arguments, the process hands itself to the service
            // control manager, and Run blocks until the service ends.
            if (Array.IndexOf(args, "console") < 0)
            {
                Run(service);
                return;
            }
            // Console mode calls OnStart and OnStop directly, the same methods the service control
            // manager drives.
            service.OnStart(args);
            Console.WriteLine("Service started; Ctrl+C or SIGTERM stops it.");
            WaitForStopSignal();
            service.OnStop();
            Console.WriteLine("Service stopped.");
        }

        // Apart from Main, so that the service mode never loads Mono.Posix (absent on .NET Framework).
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void WaitForStopSignal()
        {
            Mono.Unix.UnixSignal.WaitAny(new[]
            {
                new Mono.Unix.UnixSignal(Mono.Unix.Native.Signum.SIGINT),
                new Mono.Unix.UnixSignal(Mono.Unix.Native.Signum.SIGTERM)
            });
        }

        protected override void OnStart(string[] args)
        {
            // Logging is configured before anything else logs, so messages from the pool and the
            // hosts reach the configured appenders.
            XmlConfigurator.Configure();
            log.Info("Starting the agent");
            AgentWorkerPool.Start();
            foreach (var serviceType in new[] { typeof(TradosService), typeof(Galvitec.TradosIntegration.TMServer.Resources.WebServiceImpl.TMServer), typeof(ConfigurationService), typeof(MonitoringService) })
            {
                var host = new ServiceHost(serviceType);
                host.Open();
                hosts.Add(host);
                foreach (var endpoint in host.Description.Endpoints)
                {
                    log.Info(serviceType.Name + " listens at " + endpoint.Address);
                }
            }
            fileServer = new HttpFileServer(ConfigurationManager.AppSettings["HttpFileServerPrefix"],
                new FilesManager(ConfigurationManager.AppSettings["HttpFileServerFolder"]));
            fileServer.Open();
            log.Info("Agent started");
        }

        protected override void OnStop()
        {
            log.Info("Stopping the agent");
            // The null-conditional covers a stop after a start that never reached the file server.
            fileServer?.Close();
            foreach (var host in hosts)
            {
                host.Close();
            }
            hosts.Clear();
            // The worker pool stops only after every host has been closed.
            AgentWorkerPool.Stop();
            log.Info("Agent stopped");
        }
    }
}
