/*
 * Application-wide static state for the platform: the current user together with a change event,
 * shortcuts to settings singletons and language tables, license checks and the multi-site switch.
 * It also owns one Ninject kernel; InitNinject must run before GetInstance, and DisposeNinject
 * lets the kernel be rebuilt.
 */
using System;
using Base = GalviDex.Base;
using Shared = GalviDex.Shared;
using GalviDex.Platform.WTEntities;
using Ninject;
using Ninject.Modules;
using GalviDex.Platform.Business;
using Ninject.Parameters;

namespace GalviDex.Platform
{
    public class WTTechApplication : Base.WTApplication
    {
        private static WTEntities.AppUser _appUser;

        /// <summary>
        /// Hides the base class appUser, so code that reads the base member does not see this
        /// value. The setter raises AppUserChanged only when object.Equals finds the new user
        /// different, so assigning the same user again notifies no one.
        /// </summary>
        public new static WTEntities.AppUser appUser
        {
            get { return _appUser; }
            set {
                if (!object.Equals(_appUser, value))
                {
                    _appUser = value;
                    OnAppUserChanged(new Base.ValueEventArgs<WTEntities.AppUser>(value));
                }
            }
        }
        public static event EventHandler<Base.ValueEventArgs<WTEntities.AppUser>> AppUserChanged;
        private static void OnAppUserChanged(Base.ValueEventArgs<WTEntities.AppUser> e)
        {
            // The event is static, so handlers receive a null sender and get the new user from the
            // event arguments.
            if (AppUserChanged != null) AppUserChanged(null, e);
        }
        
        /// <summary>
        /// Each read goes through GetInstance instead of caching a reference in this class.
        /// </summary>
        public static Base.AppUserSettings AppUserSettings { get { return Base.AppUserSettings.GetInstance(); } }
        public static Base.TempSettings TempSettings { get { return Base.TempSettings.GetInstance(); } }
        public static Base.AppUserSelections AppUserSelections { get { return Base.AppUserSelections.GetInstance(); } }

        public static Base.IEvaluatorFabric WTEvaluatorFabric;

        protected static void Initialize(string user, string appId, string langAppId)
        {
            Base.WTApplication.Initialize(user, appId, langAppId);
        }
    }

    public class LanriNorApp : WTTechApplication
    {
        public static Base.WTLanguage WTLangUS
        {
            get
            {
                return Base.WTLanguage.GetInstance("WTUS"); 
            }
        }
        public static Base.WTLanguage WTLangPCS
        {
            get
            {
                return Base.WTLanguage.GetInstance("PCS");
            }
        }
        public static Base.WTLanguage NCLang
        {
            get
            {
                return Base.WTLanguage.GetInstance("NC");
            }
        }

        public static Workstation Workstation { get; set; }

        public static bool ModuleLicenseWT
        {
            get
            {
                return Base.ModuleLicense.IsRegistered(Base.ModuleLicense.licType.LanriNor);
            }
        }
        public static bool ModuleLicenseNC
        {
            get
            {
                return Base.ModuleLicense.IsRegistered(Base.ModuleLicense.licType.CNC_Archive);
            }
        }
        
        private static bool _isMultiSiteMode;
        /// <summary>
        /// Master switch for IsMultiSiteMode; set it before switching the mode on, because the mode
        /// setter reads it at that moment.
        /// </summary>
        public static bool IsMultiSiteModeEnabled;

        public static bool IsMultiSiteMode
        {
            get { return _isMultiSiteMode; }
            // The mode can only become true while IsMultiSiteModeEnabled is true. Clearing the
            // switch later does not reset a mode that is already on.
            set { _isMultiSiteMode = value & IsMultiSiteModeEnabled; }
        }

        public static string CurrentSiteDisplayString {
            // Gives " [site name]" for appending to a caption in multi-site mode, and an empty
            // string otherwise.
            get { return IsMultiSiteMode ? string.Format(" [{0}]", Site.CurrentSiteName) : ""; }
        }


        public static KernelBase Kernel { get; private set; }

        /// <summary>
        /// Builds the kernel once from BusinessModule plus the given module, with null injection
        /// disallowed. While a kernel exists, later calls do nothing and their module is not
        /// loaded.
        /// </summary>
        public static void InitNinject(INinjectModule module)
        {
            if (Kernel == null)
                Kernel = new StandardKernel(
                           new NinjectSettings
                           {
                               AllowNullInjection = false
                           },
                     new BusinessModule(), module);
        }

        /// <summary>
        /// Kernel must already exist from InitNinject; while it is null this call throws
        /// NullReferenceException.
        /// </summary>
        public static T GetInstance<T>(params IParameter[] parameters)
        {
            return Kernel.Get<T>(parameters);
        }

        public static void DisposeNinject()
        {
            // Setting Kernel back to null after disposing lets a later InitNinject build a fresh
            // kernel.
            if (Kernel != null)
            {
                Kernel.Dispose();
                Kernel = null;
            }
        }

    }
}
