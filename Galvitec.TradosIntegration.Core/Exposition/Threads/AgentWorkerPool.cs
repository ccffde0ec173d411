/*
 * Runs AsynchronousJob instances in separate worker processes. A caller can run a job directly
 * through executeSynchronously, or add it to a blocking queue that background threads drain; Start
 * creates those threads and Stop cancels them. Each run opens a loopback TCP listener on a free
 * port and launches the worker executable with that port and the job's log file. It then sends the
 * serialized job and waits up to the configured timeout for a JobResponse, whose log lines go into
 * RequestContext and whose exception is rethrown as InternalException. A queued job records its
 * outcome as the Ready or Failed status of its project through TradosProjectAdapter.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using log4net;
using Galvitec.TradosIntegration.Configuration;
using Galvitec.TradosIntegration.Core.Exposition.Adapters;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Galvitec.TradosIntegration.Core.Exposition.Jobs;
using Galvitec.TradosIntegration.Core.Exposition.Logs;

namespace Galvitec.TradosIntegration.Core.Exposition.Threads
{
    /// <summary>
    /// Runs every job on the translation tool in a new worker process, either at once for the caller
    /// or from a queue served by AgentConfiguration.NumberOfWorkers threads.
    /// </summary>
    public static class AgentWorkerPool
    {
        public const string WorkerExecutable = "Galvitec.TradosIntegration.Worker.exe";
        private static readonly ILog log = LogManager.GetLogger(typeof(AgentWorkerPool));
        private static readonly BlockingCollection<AsynchronousJob> queue = new BlockingCollection<AsynchronousJob>();
        private static readonly List<Thread> workers = new List<Thread>();
        /// <summary>
        /// Null until the first Start, and cancelled by Stop; IsRunning needs it to be set and not
        /// cancelled, so Start after Stop creates a fresh pool.
        /// </summary>
        private static CancellationTokenSource stopping;

        public static bool IsRunning
        {
            get { return stopping != null && !stopping.IsCancellationRequested; }
        }

        public static int QueueSize
        {
            get { return queue.Count; }
        }

        public static void Start()
        {
            // Locking on the thread list serializes Start and Stop, so two concurrent Start calls
            // cannot both create a set of threads.
            lock (workers)
            {
                if (IsRunning)
                {
                    return;
                }
                stopping = new CancellationTokenSource();
                // A configured count of 0 or less still gives one thread, so the queue is always
                // served.
                int count = Math.Max(1, ConfigurationSingleton.Instance.AgentConfiguration.GetNumberOfWorkers());
                for (int i = 0; i < count; i++)
                {
                    var worker = new Thread(ServeQueue) { IsBackground = true, Name = "AgentWorker" + i };
                    workers.Add(worker);
                    worker.Start(stopping.Token);
                }
                log.Info("Worker pool started with " + count + " workers");
            }
        }

        public static void Stop()
        {
            lock (workers)
            {
                if (stopping == null)
                {
                    return;
                }
                stopping.Cancel();
                foreach (var worker in workers)
                {
                    // A thread notices cancellation only between jobs, so one that is running a
                    // job may outlast its 5 s join; the list is cleared anyway.
                    worker.Join(TimeSpan.FromSeconds(5));
                }
                workers.Clear();
                log.Info("Worker pool stopped");
            }
        }

        /// <summary>
        /// Jobs added while the pool is stopped stay in the queue until Start creates threads.
        /// </summary>
        public static void queueJob(AsynchronousJob job)
        {
            queue.Add(job);
        }

        /// <summary>
        /// Runs the job in a worker process after taking its locks; its log lines join the caller's
        /// request context.
        /// </summary>
        public static object executeSynchronously(AsynchronousJob job)
        {
            return job.executeInsideLocking(() => RunInWorkerProcess(job));
        }

        private static void ServeQueue(object token)
        {
            var cancellation = (CancellationToken)token;
            try
            {
                // Blocks until a job arrives; cancellation from Stop raises
                // OperationCanceledException, which the empty catch below turns into a quiet end
                // of the thread.
                foreach (var job in queue.GetConsumingEnumerable(cancellation))
                {
                    // Clears the previous job's log lines, which executeSynchronously merged into
                    // this thread's RequestContext.
                    RequestContext.Clear();
                    // Null for jobs that are not JobUsingProject; ChangeProjectProperties receives
                    // it unchanged.
                    string projectPath = (job as JobUsingProject)?.ProjectPath;
                    try
                    {
                        object result = executeSynchronously(job);
                        TradosProjectAdapter.ChangeProjectProperties(p =>
                        {
                            p.Status = projectStatusType.Ready;
                            p.BaseResponse = result;
                        }, projectPath);
                    }
                    catch (Exception e)
                    {
                        // A failing job is logged and stored as the project's Failed status, and
                        // the loop goes on with the next job.
                        log.Error("Queued job " + job.GetType().Name + " failed", e);
                        TradosProjectAdapter.ChangeProjectProperties(p =>
                        {
                            p.Status = projectStatusType.Failed;
                            p.ExceptionInformation = new ExceptionInformation
                            {
                                message = "Job " + job.GetType().Name + " failed",
                                exceptionMessage = e.Message,
                                stacktrace = e.StackTrace
                            };
                        }, projectPath);
                    }
                }
            }
            catch (OperationCanceledException)
            {
            }
        }

        private static object RunInWorkerProcess(AsynchronousJob job)
        {
            TimeSpan timeout = ConfigurationSingleton.Instance.AgentConfiguration.ParseTradosTimeout();
            var listener = NetworkPipeClient.Listen();
            Process worker = null;
            try
            {
                int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
                string folder = Path.GetDirectoryName(typeof(AgentWorkerPool).Assembly.Location);
                // The arguments are the port, then the quoted log file path; the executable is
                // expected in the folder of this assembly, which is also the working directory.
                worker = Process.Start(new ProcessStartInfo(Path.Combine(folder, WorkerExecutable), port + " \"" + job.logFile() + "\"")
                {
                    UseShellExecute = false,
                    WorkingDirectory = folder
                });
                log.Debug("Worker process " + worker.Id + " started for job " + job.GetType().Name);

                // The exchange runs on its own task so that the wait below can bound it;
                // AcceptTcpClient blocks until the worker connects.
                Task<JobResponse> exchange = Task.Run(() =>
                {
                    var pipe = new NetworkPipeClient(listener.AcceptTcpClient());
                    try
                    {
                        pipe.write(job);
                        return (JobResponse)pipe.read();
                    }
                    finally
                    {
                        pipe.close();
                    }
                });
                // On timeout the worker is killed; stopping the listener in finally ends an accept
                // that is still pending.
                if (!exchange.Wait(timeout))
                {
                    worker.Kill();
                    throw new InternalException("Job " + job.GetType().Name + " did not finish within " + timeout + "; its worker process was killed.");
                }
                // If the exchange faulted, Wait has already thrown an AggregateException, which
                // the catch below unwraps.
                JobResponse response = exchange.Result;
                if (response.Logs != null)
                {
                    RequestContext.AddLogsFrom(response.Logs);
                }
                if (response.HasException)
                {
                    throw new InternalException(response.message, response.exceptionMessage, response.stackTrace);
                }
                return response.baseResponse;
            }
            catch (AggregateException e)
            {
                // Keeps only the first inner exception, such as a socket or deserialization error
                // from the exchange.
                throw new InternalException("Worker process of job " + job.GetType().Name + " failed", e.InnerException);
            }
            finally
            {
                listener.Stop();
                if (worker != null)
                {
                    // A worker gets 5 s to exit on its own after answering; a worker still running
                    // after that is killed, so no process outlives its job.
                    if (!worker.HasExited && !worker.WaitForExit(5000))
                    {
                        worker.Kill();
                    }
                    worker.Dispose();
                }
            }
        }
    }
}
