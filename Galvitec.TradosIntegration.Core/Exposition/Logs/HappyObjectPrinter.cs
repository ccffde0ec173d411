/*
 * Writes an object graph to a log at Debug level, using reflection. Value types and strings print
 * as one name: value line, and arrays print element by element. Byte arrays are reduced to their
 * length, and other objects recurse through their public fields. Depth is shown with tab
 * indentation from GetPrefix, and values whose name contains "password" are masked.
 */
using System;
using System.Reflection;
using log4net;


namespace Galvitec.TradosIntegration.Core.Exposition.Logs
{
    public class HappyObjectPrinter
    {
        private ILog log;

        public HappyObjectPrinter(ILog log)
        {
            this.log = log;
        }

        public void PrintObject(object obj)
        {
            PrintObject(null, obj, 0);
        }

        public void PrintObject(string name, object obj)
        {
            PrintObject(name, obj, 0);
        }

        private void PrintObject(string name, object obj, int indent)
        {
            // A null value prints nothing, not even its name.
            if (obj == null)
            {
                return;
            }

            if (obj is ValueType  ||  obj is string)
            {
                // Masking depends on the name only and ignores case, e.g. "UserPassword" prints
                // "****"; array elements have a null name, so they are never masked.
                log.Debug(GetPrefix(indent) + name + ": " + ((name != null && name.IndexOf("password", StringComparison.OrdinalIgnoreCase) >= 0) ? "****": obj));
            }
            else if (obj is Array)
            {
                log.Debug(GetPrefix(indent) + name+ " (collection):");
                // Only the length is logged for byte arrays, e.g. "Byte collection of size 1024 -
                // skipping".
                if (obj.GetType().GetElementType() == typeof(Byte))
                {
                    log.Debug(GetPrefix(indent) + "Byte collection of size " + (obj as Array).Length + " - skipping");
                }
                else
                {
                    foreach (var objInArray in obj as Array)
                    {
                        PrintObject(null, objInArray, indent + 1);
                    }
                }
            }
            else
            {
                // Top-level objects and array elements have no name, so only their fields are
                // printed, one level deeper.
                if (name != null)
                {
                    log.Debug(GetPrefix(indent) + name + ":");
                }
                // GetFields() returns public fields only, so properties and private fields of the
                // object are not printed.
                foreach (FieldInfo field in obj.GetType().GetFields())
                {
                    string fieldName = field.Name;
                    object fieldValue = field.GetValue(obj);
                    PrintObject(fieldName, fieldValue, indent + 1);
                }
            }
        }

        /// <summary>
        /// True when the runtime type overrides ToString, because an override is declared by another
        /// type than its base definition.
        /// </summary>
        public bool IsObjectAbleToPrintItself(object obj)
        {
            MethodInfo method = obj.GetType().GetMethod("ToString");
            return method.GetBaseDefinition().DeclaringType != method.DeclaringType;
        }

        /// <summary>
        /// Example: indent 2 gives two tab characters; zero or negative gives an empty string.
        /// </summary>
        public string GetPrefix(int indent)
        {
            string prefix = "";
            for (int i = 0; i < indent; i++)
            {
                prefix = prefix + "\t";
            }
            return prefix;
        }
    }
}
