/*
 * Writes Studio execution messages to a log as a framed block. Each message is logged at Info with
 * its converted and original text, and any attached exception is logged at Error together with the
 * exception object. Null or empty input logs nothing, not even the frame lines.
 */
using log4net;
using Sdl.ProjectAutomation.Core;
using System;

namespace Galvitec.TradosIntegration.Core.Exposition.Utils
{
    static class MessageUtils
    {
        public static void LogMessages(ExecutionMessage[] messages, ILog log)
        {
            if (messages == null || messages.Length == 0)
            {
                return;
            }

            log.Info("======================================");
            log.Info("SDL Trados returned some informations:");
            foreach (ExecutionMessage oneMessage in messages)
            {
                log.Info("[MSG] [" + oneMessage.Level + "] [" + oneMessage.Source + "] " + MessageConverter.ConvertMessage(oneMessage.Message) + "; Original message: [" + oneMessage.Message + "]");
                if (oneMessage.Exception != null)
                {
                    log.Error( "\t[EX MSG] [" + oneMessage.Level + "] [" + oneMessage.Source + "] " + MessageConverter.ConvertMessage(oneMessage.Exception.Message) + "; Original message: [" + oneMessage.Exception.Message + "]", oneMessage.Exception);
                }
            }
            log.Info("======================================");
        }
    }
}
