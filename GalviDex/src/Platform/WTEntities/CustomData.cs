/*
 * Maps rows of the CustomData table, adding a namespace/name pair, a position, a date value,
 * creation and modification stamps and nullable integer references (PartID, ToolNr, ToolListNr,
 * CutDataNr, NCFolderNr) to the value slots and Nr inherited from AnyTypeData.
 */
using System;
using GalviDex.Base;
// ReSharper disable InconsistentNaming

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// The key column is the inherited Nr.
    /// </summary>
    [DBTable("CustomData", "ID", KeyName = "Nr")]
    public class CustomData: AnyTypeData
    {
        [DBFieldString(DefaultValue = null)]
        public    string      CNamespace { get; set; }

        [DBFieldString(DefaultValue = null)]
        public    string      CName      { get; set; }

        [DBFieldInt   (DefaultValue = null)]
        public    int?        Pos        { get; set; }

        /// <summary>
        /// GetValue in AnyTypeData throws for DateTime, so this slot is read only through the
        /// property and not through Value&lt;T&gt;().
        /// </summary>
        [DBFieldDateTime    ()]
        public    DateTime?   ValD       { get; set; }

        /// <summary>
        /// Because of 'new', these four hide the base members: code that holds the object through a
        /// base-type reference reads the base versions, not these.
        /// </summary>
        [DBFieldDateTime    ()]
        public new DateTime   GDate      { get; set; }

        [DBFieldString]
        public new string     GUser      { get; set; }

        [DBFieldDateTime    ()]
        public new DateTime   MDate      { get; set; }

        [DBFieldString]
        public new string     MUser      { get; set; }

        [DBFieldInt   (DefaultValue = null)]
        public    int?        PartID     { get; set; }

        [DBFieldInt   (DefaultValue = null)]
        public    int?        ToolNr     { get; set; }

        [DBFieldInt   (DefaultValue = null)]
        public    int?        ToolListNr { get; set; }

        [DBFieldInt   (DefaultValue = null)]
        public    int?        CutDataNr  { get; set; }

        [DBFieldInt   (DefaultValue = null)]
        public    int?        NCFolderNr { get; set; }
    }
}
