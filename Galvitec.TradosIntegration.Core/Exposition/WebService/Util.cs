using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Xml;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;

namespace Galvitec.TradosIntegration.Core.Exposition.WebService
{
    public static class Util
    {
        /// <summary>Tags the log lines of this thread with the project they concern.</summary>
        public static void setLoggingProjectContext(string projectGuid)
        {
            // Thread-local, so the tag stays on this thread until it is overwritten.
            log4net.ThreadContext.Properties["projectGuid"] = projectGuid;
        }

        public static string GetDirectoryPath(string filePath)
        {
            // Returns null for a root path such as "C:\".
            return Path.GetDirectoryName(filePath);
        }

        /// <summary>SHA-256 over the names in order, so the same files give the same hash.</summary>
        public static byte[] CalculateFileNamesHash(List<string> fileNames)
        {
            using (var sha = SHA256.Create())
            {
                // Order matters: ["a","b"] and ["b","a"] give different hashes.
                return sha.ComputeHash(Encoding.UTF8.GetBytes(string.Join("\n", fileNames)));
            }
        }

        /// <summary>Drops the characters that XML 1.0 cannot carry.</summary>
        public static string SanitizeXmlString(string text)
        {
            return text == null ? null : new string(text.Where(XmlConvert.IsXmlChar).ToArray());
        }

        /// <summary>The exception to throw for a project whose job failed.</summary>
        public static Exception getException(ExceptionInformation information)
        {
            return new InternalException(information.message, information.exceptionMessage, information.stacktrace);
        }

        public static Version getBuildNumber()
        {
            return typeof(Util).Assembly.GetName().Version;
        }

        public static DateTime getBuildDate()
        {
            // Only the date part of the assembly file's local last-write time is kept.
            return File.GetLastWriteTime(typeof(Util).Assembly.Location).Date;
        }
    }
}
