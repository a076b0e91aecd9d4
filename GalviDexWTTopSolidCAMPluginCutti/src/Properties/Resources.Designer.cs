// The plug-in's resources. WT_CAM (the icon the host shows for the plug-in) is a blank placeholder
// that the build makes (../../GalviDex/Resources.targets reads this file).
namespace GalviDex.WTTopSolidCAM.Plugin.Properties
{
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("GalviDex.WTTopSolidCAM.Plugin.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Icon WT_CAM {
            get {
                object obj = ResourceManager.GetObject("WT_CAM", resourceCulture);
                return ((System.Drawing.Icon)(obj));
            }
        }
    }
}
