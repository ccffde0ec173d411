/*
 * Base for project jobs that run tasks of the translation tool. Each protected overload takes the
 * ExecutionMessage array from a task sequence, automatic task, package creation or return-package
 * import and passes it to one private method, which formats the messages through ErrorsUtils with
 * this class's logger and then throws an InternalException.
 */
using System;
using System.Linq;
using log4net;
using Sdl.ProjectAutomation.Core;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using Galvitec.TradosIntegration.Core.Exposition.Jobs;
using Galvitec.TradosIntegration.Core.Exposition.Utils;

namespace Galvitec.TradosIntegration.Core.Exposition.Tasks
{
    /// <summary>
    /// A job on a project that runs tasks of the translation tool and fails with their messages.
    /// </summary>
    [Serializable]
    public abstract class BaseTask : JobUsingProject
    {
        [NonSerialized]
        private static readonly ILog log = LogManager.GetLogger(typeof(BaseTask));

        protected void CheckForErrors(string message, TaskSequence taskSequence)
        {
            // Flattens the messages of all subtasks into one array; a subtask whose Messages is
            // null adds nothing instead of failing the SelectMany.
            CheckForErrors(message, taskSequence.SubTasks.SelectMany(task => task.Messages ?? new ExecutionMessage[0]).ToArray());
        }

        protected void CheckForErrors(string message, AutomaticTask automaticTask)
        {
            CheckForErrors(message, automaticTask.Messages);
        }

        protected void CheckForErrors(string message, ProjectPackageCreation packageCreation)
        {
            CheckForErrors(message, packageCreation.Messages);
        }

        protected void CheckForErrors(string message, ReturnPackageImport packageImport)
        {
            CheckForErrors(message, packageImport.Messages);
        }

        private void CheckForErrors(string message, ExecutionMessage[] messages)
        {
            string errors = ErrorsUtils.GetErrorMessage(messages, log);
            // Throws in every case; when GetErrorMessage returns null, a fixed text takes the
            // place of the details.
            throw new InternalException(message, errors ?? "no details returned by the translation tool", "");
        }
    }
}
