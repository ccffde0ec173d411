/*
 * Replaces known Studio error texts with friendlier ones by loose matching, and returns unknown
 * texts unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Galvitec.TradosIntegration.Core.Exposition.Utils
{
    public static class MessageConverter
    {
        /// <summary>
        /// Keys are lowercase and contain only the characters the regex keeps, which the matching
        /// requires.
        /// </summary>
        private static readonly Dictionary<String, String> converterMessageMap = new Dictionary<string, string>
        {
            {"The file contains tw4winMark style".ToLower(), "tw4winMark error. Please detele style and try again."},
        };
        private static string pattern = @"[^A-Za-z0-9 _]";

        private static Regex regex = new Regex(pattern, RegexOptions.IgnoreCase);

        public static String ConvertMessage(String message)
        {
            // Lowercases the message and strips everything except ASCII letters, digits, space and
            // underscore, so The file contains 'tw4winMark' style. becomes the lowercase key above
            // and matches. A null message is compared as empty, and null is returned.
            String input = regex.Replace((message ?? "").ToLower(), "");
            foreach (var keyValue in converterMessageMap)
            {
                if (input.Contains(keyValue.Key))
                {
                    return keyValue.Value;
                }
            }

            return message;
        }
        }
}
