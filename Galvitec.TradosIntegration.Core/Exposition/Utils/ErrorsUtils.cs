/*
 * Turns the execution messages that Studio returns into one user-facing error text, after logging
 * all of them through MessageUtils.
 */
using Sdl.ProjectAutomation.Core;
using System;
using System.Text;
using System.Threading.Tasks;

namespace Galvitec.TradosIntegration.Core.Exposition.Utils
{
    static class ErrorsUtils
    {
        /// <summary>
        /// Returns null for null or empty input, and also for a list with no reportable entry. A
        /// single message is returned without the header. Several messages are numbered by their
        /// position, so skipped entries leave gaps, e.g. errors at positions 1 and 3 give lines
        /// "1." and "3.".
        /// </summary>
        public static String GetErrorMessage(ExecutionMessage[] messages, log4net.ILog log)
        {
            MessageUtils.LogMessages(messages, log);
            if (messages == null || messages.Length == 0)
            {
                return null;
            }

            if (messages.Length == 1)
            {
                return GetErrorMessage(messages[0]);
            }

            StringBuilder builder = new StringBuilder();
            builder.AppendLine("There are multiple errors: ");

            bool containsMessages = false;
            for (int i = 0; i < messages.Length; i++)
            {
                string errorMessage = GetErrorMessage(messages[i]);
                if (errorMessage != null)
                {
                    builder.AppendLine((i + 1).ToString() + ". " + errorMessage);
                    containsMessages = true;
                }
            }

            if (!containsMessages)
            {
                return null;
            }
            return builder.ToString();
        }

        /// <summary>
        /// A message with an exception is reported whatever its level, with the inner exception
        /// message and help link when present. Without an exception, only Error-level messages with
        /// text are reported, and all others give null. Texts pass through MessageConverter.
        /// </summary>
        private static String GetErrorMessage(ExecutionMessage message)
        {
            string ret = "SDL Trados Studio has returned an error. Please read details:\n";

            if (message.Exception != null)
            {
                ret += "SDL Trados Studio Message: " + MessageConverter.ConvertMessage(message.Exception.Message) + "\n";

                if (message.Exception.InnerException != null)
                {
                    ret += "SDL Trados Studio Inner Exception: " + MessageConverter.ConvertMessage(message.Exception.InnerException.Message) + "\n";
                }

                if (message.Exception.HelpLink != null)
                {
                    ret += "SDL Trados Studio Help link: " + message.Exception.HelpLink + "\n";
                }

                ret += "For more information please check 'Task History' in SDL Trados Studio. It can be found in the 'View' tab.";
                return ret;
            }
            else if (message.Message != null && message.Level == MessageLevel.Error)
            {
                return ret + "SDL Trados Studio Message: " + MessageConverter.ConvertMessage(message.Message) + "\nSDL Trados Studio Source: " + message.Source;
            }
            return null;
        }
    }
}
