/*
 * Reads and writes object members by name through reflection, and builds a text trail of calling
 * methods from the current stack. The getter and the setter both look up a public field first,
 * then a public property, and each throws its own project exception when neither exists. The
 * caller trail walks stack frames starting from the method that asked for it.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Text;

namespace GalviDex.Base
{
    public static class Reflection
    {
        public static object GetFieldOrPropertyValueByName(Object o, string name)
        {
            FieldInfo fInfo = o.GetType().GetField(name);
            if (fInfo == null)
            {
                PropertyInfo pInfo = o.GetType().GetProperty(name);
                if (pInfo == null)
                {
                    // The getter reports a missing member with WTItemNotFoundException, while the
                    // setter uses WTDataBoundException.
                    throw new WTItemNotFoundException("GetFieldOrPropertyValueByName: No field or property is found with Name={0}", name);
                }
                return pInfo.GetValue(o, null);
            }
            return fInfo.GetValue(o);
        }

        public static void SetFieldOrPropertyValueByName(Object o, string name, Object value)
        {
            FieldInfo fInfo = o.GetType().GetField(name);
            if (fInfo == null)
            {
                PropertyInfo pInfo = o.GetType().GetProperty(name);
                if (pInfo == null)
                {
                    throw new WTDataBoundException(String.Format("SetFieldOrPropertyValueByName: No field or property is found with Name='{0}'", name));
                }
                else
                {
                    // The value must be assignable to the member's type, or reflection throws.
                    pInfo.SetValue(o, value, null);
                }
            }
            else
            {
                fInfo.SetValue(o, value);
            }
        }

        public static object GetPropertyValue(this object o, string propertyName)
        {
            // Single throws when no public property has that name, and fields are not considered
            // here.
            return o.GetType().GetProperties().Single(pi => pi.Name == propertyName).GetValue(o, null);
        }

        // use 'depth == 0' if you are looking for the caller proc name directly above 'self'
        public static string GetCallerProcName(int depth = 1, bool includeTargetProc = false, char sep = '/', bool excludeNamespace = true)
        {
            // Frame 0 is this method itself. Skipping it by default starts the trail at the direct
            // caller.
            int skipFirst       = includeTargetProc ? 0 : 1;
            var callStackTrace  = new StackTrace();
            var procsInfo       = new StringBuilder();
            // The loop runs from skipFirst to max(skipFirst, min(depth, FrameCount-1)) inclusive,
            // so at least one frame is taken and depth is capped by the stack height. With
            // skipFirst 1, depth 0 and depth 1 both list only frame 1, and depth 3 lists frames 1
            // to 3.
            for (int j = skipFirst; j < Math.Max(skipFirst, Math.Min(depth, callStackTrace.FrameCount-1)) + 1; j++)
            {
                var method = callStackTrace.GetFrame(j).GetMethod();
                // The separator follows every name, and the declaring type's full name is prefixed
                // only when excludeNamespace is false.
                procsInfo.Append($"{(excludeNamespace ? "" : method.DeclaringType?.FullName + ".")}{method.Name}{sep}");
            }
            // Dropping the last character removes the trailing separator.
            return procsInfo.ToString(0, procsInfo.Length - 1);
        }
    }
}
