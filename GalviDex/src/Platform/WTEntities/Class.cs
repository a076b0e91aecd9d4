/*
 * Maps a classification class whose parent is a class group 2. The generic ClassBase members Rem,
 * ParentId and FKColumnName are routed to Comment and ClassGroup2Nr, so code working on ClassBase
 * reads and writes these two columns.
 */
using System;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>A class of the classification; its parent is a ClassGroup2.</summary>
    [DBTable("Classes", "ID", KeyName = "Nr")]
    public class Class : ClassBase, IAppUserSelectionBound
    {
        /// <summary>
        /// Backing fields written only through SetField, which is given the property name along
        /// with the new value.
        /// </summary>
        private string _Comment;
        private int _ClassGroup2Nr;

        [DBFieldString]
        public string Comment
        {
            get { return _Comment; }
            set { SetField(ref _Comment, value, nameof(Comment)); }
        }

        [DBFieldInt]
        public int ClassGroup2Nr
        {
            get { return _ClassGroup2Nr; }
            set { SetField(ref _ClassGroup2Nr, value, nameof(ClassGroup2Nr)); }
        }

        public override string Rem
        {
            get { return Comment; }
            set { Comment = value; }
        }

        public override int ParentId
        {
            get { return ClassGroup2Nr; }
            set { ClassGroup2Nr = value; }
        }

        /// <summary>
        /// Names the foreign-key column by the property name, ClassGroup2Nr.
        /// </summary>
        public override string FKColumnName => nameof(ClassGroup2Nr);

        public Class() { }
        public Class(WTDataProvider wtdp = null, long nr = 0) : base(wtdp, nr) { }

        /// <summary>The class groups 2 a class may belong to.</summary>
        public override DataTable GetPossibleParents()
        {
            // Every class group 2, ordered by name, without filtering.
            return WTDP.OpenDataTable("SELECT Nr, Name FROM ClassGroups2 ORDER BY Name;");
        }

        public override void FillDataFromSource(DataRow dr)
        {
            // Base columns are read first, then the two own columns through the setters.
            base.FillDataFromSource(dr);
            Comment = WTDataProvider.GetFieldValue<string>(dr, nameof(Comment));
            ClassGroup2Nr = WTDataProvider.GetFieldValue<int>(dr, nameof(ClassGroup2Nr));
        }

        public string SelectionName()
        {
            // Always returns "SelClassNr", whatever the instance.
            return "SelClassNr";
        }
    }
}
