/*
 * Runs a single job in its own process. It reads a port and a log name from the arguments,
 * connects a pipe client to that port, and reads one job object. It executes the job and writes
 * back a JobResponse holding the job's result or its error details, plus the log entries buffered
 * during the run. Then it closes the pipe.
 */
using log4net;
using log4net.Config;
using System;
using System.ServiceModel;
using Galvitec.TradosIntegration.Core;
using Galvitec.TradosIntegration.Core.Exposition.Concurrency;
using Galvitec.TradosIntegration.Core.Exposition.Jobs;
using Galvitec.TradosIntegration.Core.Exposition.Logs;
using Galvitec.TradosIntegration.Core.Exposition.Threads;

namespace Galvitec.TradosIntegration.Worker
{
	class Program
	{
		private static readonly ILog log = LogManager.GetLogger(typeof(Program));

		static void Main(string[] args)
		{
			// args[0] is the port and args[1] the log name. A missing or non-numeric argument
			// throws before logging is configured.
			int port = Convert.ToInt32(args[0]);
			initializeLogger(args[1]);
			
			// Clearing the context first means the Buffer attached to the response holds only this
			// run's entries.
			RequestContext.Clear();
			log.Debug("Worker started!");

			log.Debug("Connecting to port " + port);
			NetworkPipeClient client = new NetworkPipeClient(port);
			log.Debug("Connected to pipe. Waiting for job..");
			// The cast sits outside the try, so an object that is not an AsynchronousJob ends the
			// process without writing a response.
			AsynchronousJob job = (AsynchronousJob)client.read();
			log.Debug("About to execute asynchronous job: " + job.GetType().Name);

			JobResponse response = new JobResponse();
			// Pre-filling baseResponse leaves the response with a BaseResponse even when execute
			// throws.
			response.baseResponse = new BaseResponse();

			try
			{
				response.baseResponse = job.execute();
			}
			catch (FaultException<InternalFault> ex)
			{
				InternalFaultType faultType = ex.Detail.content;
				log.Error("THIS LINE SHOULD NOT BE EXECUTED!!!");
				log.Error("Exception caught while executing asynch job: " + faultType.message + Environment.NewLine + faultType.exception + Environment.NewLine + faultType.stackTrace);
				response.AddException(faultType.message, faultType.exception, faultType.stackTrace);
			}
			catch (FaultException<InvalidArgumentFault> ex)
			{
				InvalidArgumentFaultType faultType = ex.Detail.content;
				log.Error("THIS LINE SHOULD NOT BE EXECUTED!!!");
				log.Error("Exception caught while executing asynch job: " + faultType.message);
				response.AddException(faultType.message);
			}
			catch (FaultException<AccessDeniedFault> ex) 
			{
				AccessDeniedFault faultType = ex.Detail;
				log.Error("THIS LINE SHOULD NOT BE EXECUTED!!!");
				log.Error("Exception caught while executing asynch job: " + faultType.message);
				response.AddException(faultType.message);
			}
			catch (Exception ex)
			{
				log.Error("Exception caught while executing asynch job:", ex);

				String msg = ex.Message;
				// A Source containing "Sdl" gets its message prefixed and a pointer to Task
				// History appended.
				if (ex.Source.Contains("Sdl"))
				{
					// Stands for SDL Trados. We know that the error comes from 
					// the underlying SDL product and we want to add some more
					// useful information.
					msg = "SDL Trados has returned error. Please read details:\nSDL Trados Message: " + msg;
					msg += "\nFor more information please check 'Task History' in SDL Trados. This can be found under 'View' tab.";
				}

				response.AddException("Exception caught while executing job " + job.GetType().Name,
					msg, ex.StackTrace);
			}
			finally
			{
				// Runs on success and failure alike, before the response is written back.
				GlobalNotInterpreterLock.Instance.ReleaseResources();
			}

			log.Debug("Job was executed. Serializing response..");
			response.Logs = RequestContext.Buffer;
			try
			{
				// A failed write is only logged, and the pipe is still closed in the finally
				// block.
				client.write(response);
				log.Debug("Response serialized");
			}
			catch (Exception ex)
			{
				log.Error("Exception while serializing job's response:", ex);
			}
			finally
			{
				try
				{
					client.close();
					log.Debug("Pipe closed");
				}
				catch (Exception ex)
				{
					log.Error("Exception while closing pipe", ex);
				}
			}
		}

		/// <summary>
		/// The LogName global property is set before Configure so the XML configuration can use it.
		/// </summary>
		private static void initializeLogger(string logFile)
		{
			GlobalContext.Properties["LogName"] = logFile;
			XmlConfigurator.Configure();
		}
	}
}
