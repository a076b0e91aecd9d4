/*
 * Attribute that tags a class with a single skin id; at most one is allowed per class, and derived
 * classes inherit it.
 */
using System;
using GalviDex.Shared;

namespace GalviDex.Base
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public class SkinInfo : Attribute
    {
        public readonly UIConstants.SkinIds SkinId;

        public SkinInfo(UIConstants.SkinIds skinId)
        {
            this.SkinId = skinId;
        }
    }
}
