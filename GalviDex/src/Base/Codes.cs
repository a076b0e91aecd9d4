namespace GalviDex.Base
{
    /// <summary>Numbers of the OBRETIX messages (WTLanguage.GetInstance("OBRETIX")).</summary>
    public enum Codes
    {
        CANNOT_COPY_DEFAULT_CONFIGURATION_FILES_TO_SERVER = 1
    }
}
