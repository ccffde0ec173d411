/*
 * Reads option values from an array of key/value items and writes them, converted to the right
 * type, into Setting objects. Each lookup scans the array in order and takes the first item whose
 * key equals the one asked for. The typed paths hand the found text to private converters for
 * bool, char, int or double; when a conversion fails, the converter logs the cause and throws
 * InternalException. The generic SetIfNotNull chooses a typed overload from the setting's runtime
 * type, and that overload looks the key up, converts the text and assigns Setting.Value.
 */
using System;
using Galvitec.TradosIntegration.Core.Exposition.Exceptions;
using log4net;
using System.Globalization;
using Sdl.Core.Settings;

namespace Galvitec.TradosIntegration.Core.Exposition.Adapters
{
    [Serializable]
    public class OptionsMapAdapter
    {

        /// <summary>
        /// The logger is static, so all instances share it and serialization leaves it out.
        /// </summary>
        static ILog log = LogManager.GetLogger(typeof(OptionsMapAdapter));

        /// <summary>
        /// May be null; lookups then find nothing.
        /// </summary>
        MapItem[] mapItems;

        /// <summary>
        /// Only the array reference is stored, so later changes the caller makes to its elements
        /// are seen by lookups.
        /// </summary>
        public OptionsMapAdapter(MapItem[] map)
        {
            this.mapItems = map;
        }

        /// <summary>
        /// Returns the first item with an exact, case-sensitive key match, or the default.
        /// </summary>
        public string GetValueForKey(string key, string defaultValue)
        {
            if (mapItems != null)
            {
                foreach (MapItem item in mapItems)
                {
                    if (item.key == key)
                    {
                        return item.value;
                    }
                }
            }
            // Reached both when the array is null and when no item matches.
            return defaultValue;
        }

        /// <summary>
        /// The first exact key match is returned; absent keys return null.
        /// </summary>
        public string GetValueForKey(String key, bool throwIfAbsent = true)
        {
            throwIfAbsent = false;

            if (mapItems != null)
            {
                foreach (MapItem item in mapItems)
                {
                    if (item.key == key)
                    {
                        return item.value;
                    }
                }
            }

            if (throwIfAbsent)
            {
                throw new InvalidArgumentException(string.Format("Parameter {0} not provided in options map, but needed.", key));
            }

            return null;


        }

        public bool GetValueForKeyAsBool(string key)
        {
            // A missing key yields null here, and Convert.ToBoolean turns a null string into
            // false, so this returns false rather than failing.
            string value = GetValueForKey(key, true);
            return ConvertToBool(value, key);
        }

        /// <summary>
        /// Missing keys give the default; present values must parse as true or false.
        /// </summary>
        public bool GetValueForKeyAsBoolOrDefault(string key, bool defaultValue)
        {
            string value = GetValueForKey(key, true);
            if (value == null)
            {
                return defaultValue;
            }
            else
            {
                return ConvertToBool(value, key);
            }
        }

        private bool ConvertToBool(string str, string key)
        {
            try
            {
                // Convert.ToBoolean accepts only "True" or "False" in any case, with surrounding
                // spaces allowed.
                return Convert.ToBoolean(str);
            }
            catch (Exception e)
            {
                // The original exception goes only to the log; the InternalException thrown next
                // does not carry it as an inner exception.
                log.Error("Couldnt convert options map parameter " + key + " to boolean value (" + str + ")", e);
                throw new InternalException("Couldnt convert options map parameter " + key + " to boolean value (" + str + ")");
            }
        }

        private char ConvertToChar(string str, string key)
        {
            try
            {
                // Needs exactly one character; "ab" or "" fails.
                return Convert.ToChar(str);
            }
            catch (Exception e)
            {
                log.Error("Couldnt convert options map parameter " + key + " to char value (" + str + ")", e);
                throw new InternalException("Couldnt convert options map parameter " + key + " to char value (" + str + ")");
            }
        }

        public int GetValueForKeyAsInt(String key)
        {
            // A missing key reaches ConvertToInt as null, so the result is 0 rather than an error.
            string value = GetValueForKey(key, true);
            return ConvertToInt(value, key);
        }

        private int ConvertToInt(string str, string key)
        {
            // Convert.ToInt32 parses with the current culture and allows no fraction, so "12.0"
            // fails; "3000000000" fails with OverflowException, which this catch also handles.
            try
            {
                // Null converts to 0 rather than failing.
                return Convert.ToInt32(str);
            }
            catch (Exception e)
            {
                log.Error("Couldnt convert options map parameter " + key + " to int value (" + str + ")", e);
                throw new InternalException("Couldnt convert options map parameter " + key + " to int value (" + str + ")");
            }
        }

        private double ConvertToDouble(string str, string key)
        {
            try
            {
                // Parsed with invariant culture, so "1.5" works and "1,5" fails.
                return double.Parse(str, CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                log.Error("Couldnt convert options map parameter " + key + " to double value (" + str + ")", e);
                throw new InternalException("Couldnt convert options map parameter " + key + " to double value (" + str + ")");
            }
        }

        /// <summary>
        /// The form that callers name with a type argument; it hands on to the overload of that type.
        /// </summary>
        public void SetIfNotNull<T>(Setting<T> setting, string key, bool throwIfAbsent = true)
        {
            // Each call below resolves to the non-generic overload, because C# prefers a
            // non-generic candidate over the generic one when both fit equally well, so this does
            // not call itself again. Example: a Setting<int> matches the first case; a
            // Setting<long> falls to the default case and throws.
            switch (setting)
            {
                case Setting<int> s: SetIfNotNull(s, key, throwIfAbsent); break;
                case Setting<bool> s: SetIfNotNull(s, key, throwIfAbsent); break;
                case Setting<char> s: SetIfNotNull(s, key, throwIfAbsent); break;
                case Setting<double> s: SetIfNotNull(s, key, throwIfAbsent); break;
                case Setting<string> s: SetIfNotNull(s, key, throwIfAbsent); break;
                default: throw new InternalException("Options of type " + typeof(T).Name + " are not supported: " + key);
            }
        }

        /// <summary>
        /// A missing key leaves the setting unchanged.
        /// </summary>
        public void SetIfNotNull(Setting<int> setting, string key, bool throwIfAbsent = true)
        {
            string value = GetValueForKey(key, throwIfAbsent);

            if (value != null)
            {
                // If the text is not a valid int, ConvertToInt throws before this assignment, so
                // the setting keeps its old value.
                setting.Value = ConvertToInt(value, key);
            }
        }

        public void SetIfNotNull(Setting<bool> setting, string key, bool throwIfAbsent = true)
        {
            string value = GetValueForKey(key, throwIfAbsent);

            if (value != null)
            {
                setting.Value = ConvertToBool(value, key);
            }
        }

        public void SetIfNotNull(Setting<char> setting, string key, bool throwIfAbsent = true)
        {
            string value = GetValueForKey(key, throwIfAbsent);

            if (value != null)
            {
                // A value of two or more characters, such as "ab", throws here and leaves the
                // setting unchanged.
                setting.Value = ConvertToChar(value, key);
            }
        }

        public void SetIfNotNull(Setting<double> setting, string key, bool throwIfAbsent = true)
        {
            string value = GetValueForKey(key, throwIfAbsent);

            if (value != null)
            {
                // Example: "1.5" is stored as 1.5, while "1,5" throws and the old value stays.
                setting.Value = ConvertToDouble(value, key);
            }
        }

        /// <summary>
        /// Unlike the other overloads, a missing key writes null into the setting.
        /// </summary>
        public void SetIfNotNull(Setting<string> setting, string key, bool throwIfAbsent = true)
        {
            setting.Value = GetValueForKey(key, throwIfAbsent);
        }

    }
}
