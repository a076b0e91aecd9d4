// Stand-in for TopSolid CAM's TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.PluginProperties: the host's table of
// the plug-in properties. Only the cutting-condition keys that CuttingConditionsDB maps are known here;
// the value types (double, bool, string) are this stand-in's choice, the real host's are not known.
using System;
using System.Globalization;

namespace TopSolid.Cam.NC.Kernel.TX.Tools.Plugin
{
    public static class PluginProperties
    {
        private const string Prefix = "TopSolid.Cam.NC.Kernel.TX.Tools.Plugin.";

        public const string CuttingSpeed = Prefix + "CuttingSpeed@SpindleOfPower";
        public const string RevolutionPerMinute = Prefix + "RevolutionPerMinute@SpindleOfPower";
        public const string FeedRate = Prefix + "FeedRate@RateOfSpeed";
        public const string FeedPerRevolution = Prefix + "FeedPerRevolution@RateOfSpeed";
        public const string FeedPerTooth = Prefix + "FeedPerTooth@RateOfSpeed";
        public const string AxialCuttingDepth = Prefix + "AxialCuttingDepth";
        public const string RadialCuttingDepth = Prefix + "RadialCuttingDepth";
        public const string Coolant = Prefix + "Coolant";
        public const string CoolantMode = Prefix + "CoolantMode";
        public const string CoolantPressure = Prefix + "CoolantPressure";

        /// <summary>Every known property with its empty value (the argument is not used here).</summary>
        public static ObjectDictionary MakeEmptyProperties(int inKind)
        {
            return new ObjectDictionary
            {
                { CuttingSpeed, 0.0 },
                { RevolutionPerMinute, 0.0 },
                { FeedRate, 0.0 },
                { FeedPerRevolution, 0.0 },
                { FeedPerTooth, 0.0 },
                { AxialCuttingDepth, 0.0 },
                { RadialCuttingDepth, 0.0 },
                { Coolant, false },
                { CoolantMode, "" },
                { CoolantPressure, 0.0 },
            };
        }

        /// <summary>Stores the value under the key, converted to the type of the key's present value.</summary>
        public static void UpdateProperty(ObjectDictionary inProperties, string inKey, object inValue)
        {
            inProperties.TryGetValue(inKey, out object current);
            if (current != null && inValue != null && !(inValue is DBNull) && current.GetType() != inValue.GetType())
                inValue = Convert.ChangeType(inValue, current.GetType(), CultureInfo.InvariantCulture);
            inProperties[inKey] = inValue is DBNull ? null : inValue;
        }
    }
}
