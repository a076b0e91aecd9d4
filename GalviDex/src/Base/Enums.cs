using System;


namespace GalviDex.Base
{
  public enum WTCompActiveXDisplay
  {
    wtcAcitveXDisplay_Zoomed = 1
  , wtcActiveXDisplay_Stretched = 2
  , wtcActiveXDisplay_NoFrame = 4
  }
  public enum WTCompOutputFormat
  {
    Jpg
  , Png
  }
  public enum WTCompViewType
  {
    Bitmap = 1
  , DXF1
  , DXF2
  , GroupPic
  , PartShape
  }

  [Flags]
  public enum WTResult : int
  {
    Success = 0,
    Fail = 1, // 2^0
    CriticalError = 1 + 2, // Fail + 2^1
    UserCancel =  1 + 2 + 4, // CriticalError + 2^2
  }

  public enum hostApp
  {
    LanriNor,
    WinNC,
  }

  public enum WTDNCSettings : Int16
  {
    Machine = 100,
    Editor = 101,
  }

  public enum WTDNCResponse : Int16
  {
    FileLoadDone = 2,
    FileSaveDone = 3,
    ReceiveDone = 4,
    SendDone = 5,
    EditDone = 6,
    ClearDone = 7,
    EditActivatedDone = 10,
    EditFileSaved = 11,
  }

  /// <summary>
  /// represents LanriNor source code edition meaning, which reflects restrictions of supported functionality in code
  /// </summary>
  public enum WTKeyLicense : int
  {
    /// <summary>
    /// most remarkable OBRETIX enterprise features - covers functionality of professional and CAM modes
    /// </summary>
    Compact,
    /// <summary>
    /// most remarkable OBRETIX enterprise CAM features - covers functionality of professional mode
    /// </summary>
    CAM,
    /// <summary>
    /// essential enterprise functionality
    /// </summary>
    Professional
  }

  public enum WTActivities
  {
    WTStartUp,
    WTStartUp_WTDefaultDataProviderInit,
    WTStartUp_WTLangInit,
    WTStartUp_WTDPLang,
    WTStartUp_LoginSplash,
    WTStartUp_LoginSplashInternalProcs,
    WTStartUp_MainForm,
    WTStartUp_InitializeLocalSettings,
    WTStartUp_InitializeAppSettings,
    WTStartUp_SetupSampleDB,
    WTStartUp_GloblWTStartUp,
    WTStartUp_CheckDBSize,
    WTStartUp_CheckCatalog,
    WTStartUp_CheckDatabase,
    WTStartUp_FixLocalPaths,
    WTStartUp_InitAllAppPWDs,
    WTStartUp_WTIDInit,
    WTStartUp_UserIsReady,
    UserDefined_MainForm = 10000,
    UserDefined_LoginSplash = 10100    
  }


  public enum UpdateMode
  {
    ById,
    TreatIdAsOwnerId,
    UpdateAny
  }
} // namespace GalviDex.Base
