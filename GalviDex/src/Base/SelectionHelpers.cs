namespace GalviDex.Base
{
    // Imported by AppUserSelections (using static); no member is taken from them.
    public static class DataEditorSelectLWTHelpers { }
    public static class EditSimpleToolParamsHelpers { }
    public static class EquPartTypeHelpers { }
    public static class MenuSAImport { }
    public static class OperationExport { }
    public static class ReadRTLStackHelpers { }
}

namespace LanriNor.ORM.Functions.SimpleDataTypes
{
    public static class Defaults
    {
        /// <summary>How a tool parameter is matched (ToolMatchConfig).</summary>
        public enum MatchMode : short { eF }
    }
}
