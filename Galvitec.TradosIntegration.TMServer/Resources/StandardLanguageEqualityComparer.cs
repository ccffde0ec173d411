/*
 * Compares resource languages by full code, ignoring case: two nulls are equal, one null is not,
 * and different language classes never match, so "en-US" equals "EN-us" but not "en-GB".
 */
using System;
using System.Collections.Generic;

namespace Galvitec.TradosIntegration.TMServer.Resources
{
    class StandardLanguageEqualityComparer : IEqualityComparer<ResourceLanguage>
    {
        public bool Equals(ResourceLanguage x, ResourceLanguage y)
        {
            if (x == null || y == null)
            {
                return x == y;
            }
            if (x.GetType() != y.GetType())
            {
                return false;
            }
            return StringComparer.OrdinalIgnoreCase.Equals(x.Language, y.Language);
        }

        public int GetHashCode(ResourceLanguage obj)
        {
            return StringComparer.OrdinalIgnoreCase.GetHashCode(obj.Language);
        }
    }
}
