/*
 * MatchCode is an entity for the MatchCodes table whose rows are always read joined with Owner, so
 * each item also carries the owner's OName and Description. Name is a second view of Code. A
 * source load reads Code, Text, OName and OwnerDescription, while a catalog replace copies only
 * Code and Text. The nested meta descriptor supplies the single-row select by ID and limits
 * updates to Code and [Text]. The MatchCodes list loads all rows with the same joined query
 * ordered by Code and looks items up by ID in memory.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{ 
    [DBTable("MatchCodes", "ID", KeyName = "ID")]
    [DBMetaDescriptor(typeof(MatchCodeMetaDescriptor))]
    public class MatchCode : FKOwner, IUpdatableFromCat, ITempSettingBound
    {
        /// <summary>
        /// Backing field for Text. The property adds no logic of its own.
        /// </summary>
        private string _Text;

        [DBFieldString]
        public string Code { get; set; }

        /// <summary>
        /// Name has no storage of its own. Reading it returns Code, and setting it overwrites Code,
        /// so renaming a match code changes its Code column.
        /// </summary>
        public override string Name
        {
            get
            {
                return Code;
            }
            set
            {
                Code = value;
            }
        }

        /// <summary>
        /// The column name is bracketed so that Text is quoted wherever the field name is put into
        /// SQL, as it is also in the update list below.
        /// </summary>
        [DBFieldString(DBFieldName = "[Text]")]
        public string Text
        {
            get
            {
                return _Text;
            }
            set
            {
                _Text = value;
            }
        }

        /// <summary>
        /// Has no DB field attribute. It is filled only from the OwnerDescription alias of the
        /// joined select queries.
        /// </summary>
        public string OwnerDescription { get; set; }
        
        public MatchCode() { }

        public MatchCode(WTDataProvider _wtdp = null, int id = 0) : base(_wtdp, id) { }

        /// <summary>
        /// The base fill runs first, then the four columns are read. OName and OwnerDescription
        /// come from the Owner side of the join and exist only in rows produced by the joined
        /// queries.
        /// </summary>
        public override void FillDataFromSource(DataRow dr)
        {
            base.FillDataFromSource(dr);
            Code = Base.WTDataProvider.GetFieldValue<string>(dr, "Code");
            Text = Base.WTDataProvider.GetFieldValue<string>(dr, "Text");
            OName = Base.WTDataProvider.GetFieldValue<string>(dr, "OName");
            OwnerDescription = Base.WTDataProvider.GetFieldValue<string>(dr, "OwnerDescription");
        }

        /// <summary>
        /// Builds a default name that is at most 14 characters long. Example: a 13-character prefix
        /// with newNr 7 gives 13 + 1 + 1 = 15 &gt; 14. The prefix is cut to 14 - 4 - 1 = 9
        /// characters and followed by "... 7", which gives 14 characters. A prefix "New" with newNr
        /// 7 gives "New 7".
        /// </summary>
        public override string GetNewName(long newNr)
        {
            string prefix = WTL.GetMsgSafe(NewNameLangId, "New " + this.GetType().Name);
            string suffix = newNr.ToString();

            if (prefix.Length + suffix.Length + 1 > 14)
            {
                return prefix.Substring(0, 14 - "... ".Length - suffix.Length) + "... " + suffix;
            }
            else
            {
                return prefix + " " + suffix;
            }
        }

        /// <summary>
        /// Appends Code and Text to the base text, each quoted in single quotes.
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}, Code='{1}', Text='{2}'",
                base.ToString(),
                Code, Text);
        }

        /// <summary>
        /// Returns the fixed key under which the active match code ID is kept as a setting.
        /// </summary>
        public string SettingName()
        {
            return "ActiveMatchCodeID";
        }

        /// <summary>
        /// Unlike Mask, this passes wtdp through as given, with no fallback to this object's
        /// provider.
        /// </summary>
        public WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue)
        {
            return new MatchCode(wtdp, keyvalue);
        }

        /// <summary>
        /// A catalog fill is a full source fill, so it also sets the owner fields.
        /// </summary>
        public void FillDataFromCatalog(DataRow dr)
        {
            FillDataFromSource(dr);
        }

        /// <summary>
        /// Copies only Code and Text. OName, OwnerDescription and the base fields keep their
        /// current values.
        /// </summary>
        public void ReplaceDataFromCatalog(DataRow dr)
        {
            Code = Base.WTDataProvider.GetFieldValue<string>(dr, "Code");
            Text = Base.WTDataProvider.GetFieldValue<string>(dr, "Text");
        }

        /// <summary>
        /// INNER JOIN drops any match code whose OwnerNr has no row in Owner, so such rows never
        /// appear in the result.
        /// </summary>
        protected override string GetSelectAllQuery()
        {
            return "SELECT MatchCodes.ID" + 
                               ", MatchCodes.Nr As Nr" +
                               ", MatchCodes.Code" +
                               ", MatchCodes.Text" +
                               ", MatchCodes.OwnerNr" +
                               ", Owner.Description AS OwnerDescription" + 
                               ", Owner.OName AS OName" +
                               " FROM Owner INNER JOIN MatchCodes ON Owner.Nr = MatchCodes.OwnerNr ORDER BY MatchCodes.Code;";
        }

        /// <summary>
        /// Gives MatchCode its own select and update SQL, in place of what
        /// WTDataBoundMetaDescriptor would otherwise supply.
        /// </summary>
        protected class MatchCodeMetaDescriptor : WTDataBoundMetaDescriptor
        {
            public MatchCodeMetaDescriptor(WTDataProvider wtdp = null) : base(wtdp)
            {
            }

            protected override string GetSelectQuery()
            {
                return "SELECT MatchCodes.ID" + 
                               ", MatchCodes.Nr As Nr" +
                               ", MatchCodes.Code" +
                               ", MatchCodes.Text" +
                               ", MatchCodes.OwnerNr" +
                               ", Owner.Description AS OwnerDescription" + 
                               ", Owner.OName AS OName" +
                               " FROM Owner INNER JOIN MatchCodes ON Owner.Nr = MatchCodes.OwnerNr WHERE ID = @ID;";
            }

            protected override string[] GetSelectParamNames()
            {
                // Supplies ID as the only parameter name, matching the @ID placeholder in
                // GetSelectQuery.
                return GetFieldsAsArray("ID");
            }

            /// <summary>
            /// Only these two columns are written on update. The owner columns come from the join
            /// and are read-only here.
            /// </summary>
            protected override string GetUpdateFieldsList()
            {
                return "Code, [Text]";
            }
        }
    }

    public class MatchCodes : WTDataBoundList<MatchCode>
    {
        public MatchCodes(WTDataProvider wtdp) : base(wtdp) { }

        /// <summary>
        /// This text matches GetSelectAllQuery in MatchCode, and both must change together to keep
        /// list and single loads alike.
        /// </summary>
        protected override string GetQuery()
        {
            return "SELECT MatchCodes.ID" +
                               ", MatchCodes.Nr As Nr" +
                               ", MatchCodes.Code" +
                               ", MatchCodes.Text" +
                               ", MatchCodes.OwnerNr" +
                               ", Owner.Description AS OwnerDescription" +
                               ", Owner.OName AS OName" +
                               " FROM Owner INNER JOIN MatchCodes ON Owner.Nr = MatchCodes.OwnerNr ORDER BY MatchCodes.Code;";
        }

        /// <summary>
        /// Linear search over the loaded items. Returns null when no loaded item has that ID; it
        /// does not query the database.
        /// </summary>
        public MatchCode GetItemByID(int id)
        {
            return this.FirstOrDefault(item => item.ID == id);
        }
    }
}
