/*
 * Marks a property with two flags, CreateIfAbsent and DoNotSave, allowed once per property and
 * inherited by derived classes.
 */
using System;

namespace GalviDex.Base
{
    [AttributeUsageAttribute(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class SettingDetails : System.Attribute
    {
        public bool CreateIfAbsent;
        public bool DoNotSave;

        public SettingDetails(bool createIfAbsent = false, bool doNotSave = false)
        {
            CreateIfAbsent = createIfAbsent;
            DoNotSave = doNotSave;
        }
    }
}
