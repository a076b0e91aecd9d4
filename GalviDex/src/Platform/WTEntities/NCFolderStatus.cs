/*
 * Maps one row of NCFolderStati, a folder status with a position and description, and mirrors a
 * database row into Nr, Pos and Descript. The insert overload can fill an empty Descript from a
 * language message plus the new Nr, which needs a second write. DBUpdate and DBDelete notify
 * WTEntityChangeObserver, but only when the base call reports at least one affected row. Static
 * GetDefaultStatusNr picks the lowest-Pos status linked to any role of a user and throws if there
 * is none.
 */
using System;
using System.Data;
using System.Data.Common;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// The class represents NCFolderStatus
    /// </summary>
    [DBTable("NCFolderStati", "ID", KeyName = "Nr")]
    public class NCFolderStatus : WTEntity
    {
        #region Properties

        private short _Pos;
        [DBFieldShort("Pos")]
        public short Pos 
        { 
            get { return _Pos; } 
            set
            {
                if(value != _Pos)
                {
                    _Pos = value;
                    OnPropertyChanged("Pos");
                }
            }
        }

        private string _Descript;
        [DBFieldString("Descript")]
        public string Descript 
        { 
            get { return _Descript; } 
            set
            {
                if(value != _Descript)
                {
                    _Descript = value;
                    OnPropertyChanged("Descript");
                }
            }
        }

        #endregion

        #region Constructors

        public NCFolderStatus() :
            this(null) {}

        /// <summary>
        /// Always passes 0 as the active number, so a status is never bound to a row by its
        /// constructor; the parameterless form passes a null provider.
        /// </summary>
        public NCFolderStatus(WTDataProvider wtdp) : base(wtdp, 0L)  
        {
        }

        #endregion

        public override void FillDataFromSource(DataRow dr)
        {
            // Convert.ToInt16 throws OverflowException for an Nr or Pos outside the short range.
            Nr = Convert.ToInt16(dr["Nr"]);
            Pos = Convert.ToInt16(dr["Pos"]);
            // DBNull.ToString() returns an empty string, so a null Descript column becomes ""
            // rather than null.
            Descript = dr["Descript"].ToString();
        }

        public long DBInsert(bool generateDescriptIfEmpty = false)
        {
            // The base insert runs first so that Nr used in the generated text and in the return
            // value is the number held after inserting.
            base.DBInsert();
            if (generateDescriptIfEmpty)
            {
                // The `?? ""` treats null and "" alike, and only those trigger generation; a
                // whitespace-only Descript is kept.
                if ((Descript ?? "").Length == 0)
                {
                    // The text is message 106 of the "NC" language set followed by Nr. DBUpdate
                    // then writes it, which also fires this class's change notification.
                    Descript = WTLanguage.GetInstance("NC", false).GetMsg(106) + Nr;
                    DBUpdate();
                }
            }
            return Nr;
        }

        public override string ToString()
        {
            return String.Format("{0}(Nr={1}, Pos={2}, Descript='{3}');", GetType().Name, Nr, Pos, Descript);
        }

        public bool HasNCFoldersAttached
        {
            get
            {
                // TOP 1 limits the query to one row, since only existence matters for the result.
                using (DataTable dt = WTDP.OpenDataTable("SELECT TOP 1 * FROM NCFolders WHERE NCFolderStatusNr = {0}", Nr))
                {
                    return dt.Rows.Count > 0;
                }
            }
        }

        /// <summary>
        /// GetDefaultStatusNr
        /// </summary>
        /// <param name="wtdp"></param>
        /// <param name="AppUserId"></param>
        /// <returns></returns>
        public static int GetDefaultStatusNr(WTDataProvider wtdp, int AppUserId)
        {
            // A status linked to several of the user's roles appears once per role, but the ORDER
            // BY Pos still puts the lowest-Pos status first.
            using (WTDataSet wtdsNCFolderState = wtdp.OpenDataset(String.Format(
                "SELECT Nr FROM (NCFolderStati INNER JOIN NCRoleFolderStati ON NCFolderStati.Nr = NCRoleFolderStati.NCFolderStatusNr) INNER JOIN AppUserRoleLinks ON NCRoleFolderStati.UserRoleId = AppUserRoleLinks.UserRoleId WHERE AppUserRoleLinks.AppUserId = {0} ORDER BY NCFolderStati.Pos",
                AppUserId)))
            {
                if (!wtdsNCFolderState.IsEmpty())
                {
                    return wtdsNCFolderState.GetFieldValue<int>("Nr");
                }
                // Only on the failure path is the AppUser loaded, and only so its Name can go into
                // the exception message.
                var au = new AppUser(wtdp, AppUserId);
                au.FillData(false);
                throw new WTRecordNotFoundException(String.Format(
                    "No status defined for user {0}.", au.Name));
            }
        }

        public override int DBUpdate()
        {
            int result = base.DBUpdate();
            // A result of 0 means nothing was written, so no notification is sent.
            if (result > 0)
            {
                //Notify if monitored entity was changed through DB
                WTEntityChangeObserver.GetInstance().NotifyNCFolderStatusChanged(this, 
                    NrAsInt, UpdateMode.ById, EntityState.Modified);
            }
            return result;
        }

        public override int DBDelete()
        { 
            // The id is captured before the base delete so the notification can still name the
            // removed row.
            int entityId = NrAsInt;
            int result = base.DBDelete();
            if (result > 0)
            {
                //Notify if monitored entity was changed through DB
                WTEntityChangeObserver.GetInstance().NotifyNCFolderStatusChanged(null,
                    entityId, UpdateMode.ById, EntityState.Modified);
            }
            return result;
        }
    }
}
