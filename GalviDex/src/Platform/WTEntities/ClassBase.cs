/*
 * Abstract base for classification entities such as ClassGroup1 and ClassGroup2, holding the
 * shared Name column and hooks that each level overrides. Its DBTable attribute has an empty table
 * name, so each subclass supplies its own. FillDataFromSource reads only Name here. Subclasses
 * that add columns call it first and then read their own, as ClassGroup2 does.
 */
using System.Data;
using System.Windows.Forms;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("", "ID", KeyName = "Nr")]
    public abstract class ClassBase : WTEntity
    {
        #region fields
        private string _Name;       //for properties

        #endregion

        #region properties
        [DBFieldString]
        public string Name
        {
            get { return _Name; }
            set { SetField(ref _Name, value, "Name"); }
        }
        #endregion

        #region abtract methods
        public abstract DataTable GetPossibleParents();
        #endregion

        #region virtual properties
        /// <summary>
        /// By default Rem reads as empty and ignores writes.
        /// </summary>
        public virtual string Rem
        {
            get { return ""; }
            set { }
        }
        /// <summary>
        /// A plain auto-property with no column attribute here.
        /// </summary>
        public virtual int ParentId { get; set; }

        /// <summary>
        /// Null by default, meaning no foreign key column is named.
        /// </summary>
        public virtual string FKColumnName { get { return null; } }
        #endregion

        #region constructors
        protected ClassBase() : base() { }
        protected ClassBase(WTDataProvider _wtdp = null, long _activeNr = 0) : base(_wtdp, _activeNr) { }
        #endregion

        public override string ToString()
        {
            return $"{base.ToString()}, Name='{Name}'";
        }
        #region virtual methods
        /// <summary>
        /// Defaults to false. ClassGroup1 overrides it to report whether child groups exist.
        /// </summary>
        public virtual bool IsReferenced()
        {
            return false;
        }
        #endregion
        // fill fields with data
        public override void FillDataFromSource(DataRow dr)
        {
            Name = WTDataProvider.GetFieldValue<string>(dr, nameof(Name));
        }
    }
}
