/*
 * Maps rows of the ToolLists table. ToolListBase holds the columns and looks up the presetting
 * definition of the list's machine in Machines. ToolList adds only the child relations, which link
 * the ToolList, ToolListAddOn and CustomData tables through ToolListNr.
 */
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>A tool list (table ToolLists); its entries are the ToolList rows.</summary>
    [DBTable("ToolLists", "ID", KeyName = "Nr")]
    public class ToolListBase : WTEntity
    {
        [DBFieldString]
        public string Ident { get; set; }
        [DBFieldString]
        public string Descript { get; set; }
        [DBFieldNullableInt]
        public int? MachineNr { get; set; }

        public ToolListBase() : base() { }
        public ToolListBase(WTDataProvider wtdp = null, long nr = 0) : base(wtdp, nr) { }

        /// <summary>The presetting definition of the list's machine.</summary>
        public string PresetFileDef
        {
            get
            {
                // A missing machine number, a missing Machines row and a null column all give an
                // empty string; any other value is returned trimmed.
                if (!MachineNr.HasValue) return "";
                using (DataTable dt = WTDP.OpenDataTable("SELECT PresetFileDef FROM Machines WHERE Nr = @Nr", new[] { "@Nr" }, new object[] { MachineNr.Value }))
                    return dt.Rows.Count == 0 ? "" : (dt.Rows[0][0] as string ?? "").Trim();
            }
        }

        /// <summary>
        /// Appends the Ident in quotes to the base text, so lists can be told apart in logs and
        /// lists.
        /// </summary>
        public override string ToString() => $"{base.ToString()}, '{Ident}'";
    }

    /// <summary>A tool list; deleting it deletes its entries, add-ons and custom data.</summary>
    [ChildRelation("ToolList", "ToolListNr", DeleteChild = true)]
    [ChildRelation("ToolListAddOn", "ToolListNr", DeleteChild = true)]
    [ChildRelation("CustomData", "ToolListNr", DeleteChild = true)]
    public class ToolList : ToolListBase
    {
        public ToolList() : base() { }
        public ToolList(WTDataProvider wtdp = null, long nr = 0) : base(wtdp, nr) { }
    }
}
