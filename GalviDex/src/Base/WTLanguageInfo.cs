/*
 * Attribute that tags a class with one prefix string; at most one is allowed per class, and
 * derived classes inherit it.
 */
using System;



namespace GalviDex.Base
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class WTLanguageInfo : Attribute
    {
        public readonly string Prefix;

        public WTLanguageInfo(string prefix)
        {
            this.Prefix = prefix;
        }
    }
}
