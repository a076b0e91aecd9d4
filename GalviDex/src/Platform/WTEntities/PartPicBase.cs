/*
 * Maps rows of the PartPics table, joined to their Owner, onto an entity with two names. It loads
 * rows through FillDataFromSource and the select query. It can also check whether another picture
 * of the same owner already uses the same pair of names.
 */
using System;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("PartPics", "ID", KeyName = "ID")]
    public class PartPicBase : FKOwner
    {
        #region Properties

        /// <summary>
        /// The setter raises a change notification only when the value differs, so assigning the
        /// same string twice notifies once.
        /// </summary>
        private string _Name1 = null; [DBFieldString(Copyable = false)] public string Name1 { get => _Name1; set { if (value != _Name1) { _Name1 = value; OnPropertyChanged("Name1"); } } }
        /// <summary>
        /// Name is an alias for Name1; reading or writing one affects the other.
        /// </summary>
        public override string Name { get => Name1; set => Name1 = value; }
        private string _Name2 = null; [DBFieldString] public string Name2 { get => _Name2; set { if (value != _Name2) { _Name2 = value; OnPropertyChanged("Name2"); } } }

        #endregion

        #region Construction / Disposal

        public PartPicBase() { InitializeInstance(); }
        protected PartPicBase(WTDataProvider wtdp = null, int id = 0) : base(wtdp, id) { InitializeInstance(); }

        /// <summary>
        /// Both constructors call this, so the names start as empty strings rather than null.
        /// Because null differs from "", each assignment raises one change notification.
        /// </summary>
        private void InitializeInstance()
        {
            Name1 = "";
            Name2 = "";
        }

        /// <summary>
        /// The base fills its fields from the row first, then the two names are read from the same
        /// row.
        /// </summary>
        public override void FillDataFromSource(DataRow dr)
        {
            base.FillDataFromSource(dr);
            Name1 = WTDataProvider.GetFieldValue<string>(dr, "Name1");
            Name2 = WTDataProvider.GetFieldValue<string>(dr, "Name2");
        }

        public override string ToString() { return String.Format("{0}, Name1='{1}', Name2='{2}', OName='{3}'", base.ToString(), Name1, Name2, OName); }

        #endregion

        #region Protected/Internal Methods
        
        /// <summary>
        /// The inner join adds OwnerNr and OName to every row and drops pictures that have no
        /// matching Owner row. The results are sorted by Name1 and then Name2.
        /// </summary>
        protected override string GetSelectAllQuery()
        {
            return "SELECT PartPics.ID, PartPics.Name1, PartPics.Name2, PartPics.Nr As Nr, Owner.Nr AS OwnerNr, Owner.OName AS OName " +
                                                                       "FROM Owner INNER JOIN PartPics ON Owner.Nr = PartPics.OwnerNr " +
                                                                       "ORDER BY Name1, Name2;";
        }
        
        /// <summary>
        /// Counts rows other than this one that have the same Name1, Name2 and OwnerNr, and returns
        /// true if there is at least one. The key value is formatted into the SQL text, and the
        /// names and owner go in as parameters. For an unsaved object with ID 0, only rows whose
        /// key is 0 are excluded.
        /// </summary>
        public bool ConflictsByNames()
        {
            return (int)WTDP.ExecuteScalar(String.Format("SELECT COUNT(*) FROM {0} WHERE (NOT {1}={2}) AND Name1=@Name1 AND Name2=@Name2 AND OwnerNr = @OwnerNr", TableName, KeyName, ID), new string[] { "@Name1", "@Name2", "@OwnerNr" }, new object[] { Name1, Name2, OwnerNr }) > 0;
        }

        #endregion
    }
}
