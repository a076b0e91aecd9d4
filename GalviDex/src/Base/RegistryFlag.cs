/*
 * Keeps an on/off flag in a registry value addressed by full key path, writing 1 or 0 as a DWORD.
 * RegistryDataExchangeFlag reads and writes arbitrary values at the same location.
 */
using Microsoft.Win32;

namespace GalviDex.Base
{
    public class RegistryFlag
    {
        protected string KeyName;
        protected string ValueName;

        public RegistryFlag(string keyname, string valuename)
        {
            KeyName = keyname;
            ValueName = valuename;
        }

        public virtual void SetFlag()
        {
            Registry.SetValue(KeyName, ValueName, 1, RegistryValueKind.DWord);
        }

        public virtual void DropFlag()
        {
            Registry.SetValue(KeyName, ValueName, 0, RegistryValueKind.DWord);
        }

        public virtual bool FlagExists()
        {
            // True only for the int value 1. A missing value reads as 0. A missing key makes
            // GetValue return null, and a non-DWORD value is not an int, so both give false.
            return Registry.GetValue(KeyName, ValueName, 0) is int flag && flag == 1;
        }
    }

    public class RegistryDataExchangeFlag : RegistryFlag
    {
        public RegistryDataExchangeFlag(string keyname, string valuename) : base(keyname, valuename)
        {
        }

        public virtual void SetFlagValue(object value)
        {
            Registry.SetValue(KeyName, ValueName, value);
        }

        public virtual object GetFlagValue()
        {
            return Registry.GetValue(KeyName, ValueName, null);
        }
    }
}
