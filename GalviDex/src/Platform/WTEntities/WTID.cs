using System;
using System.Data.Common;
using System.Security.AccessControl;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.WTEntities
{
    public abstract class WTID : WTDataBoundWithNoAutoKey
    {
        protected WTID()
            : base(null)
        {
            WTGUID = TempSettings.GetInstance().WTGUID ?? ""; // no session GUID is '', as DBDeleteAllByGUID and the IDList view take it
        }
        public WTID(WTDataProvider wtdp) : base(wtdp)

        {
            WTGUID = TempSettings.GetInstance().WTGUID ?? "";
        }
        [DBFieldString()]
        public string WTGUID { get; set; }

        [DBFieldDateTime()]
        public DateTime PTS { get; set; }

        public override int DBInsert()
        {
            this.PTS = DateTime.Now;
            DbConnection conn = WTDP.GetConnection(true, false);
            try
            {
                DbTransaction trans = conn.BeginTransaction();
                AssignValuesToInsertParameters();
                return WTDP.ExecuteNonQuery(InsertCommand, conn, trans, true);
            }
            finally
            {
                WTDP.ReleaseConnection(conn);
            }
        }
        public override void DBDeleteAll()
        {
            WTID.DBDeleteAllByGUID(WTDP, TableName, WTGUID);
            WTID.DBDeleteAllByOldTimeStamp(WTDP, TableName);
        }
        private static void DBDeleteAllByGUID(WTDataProvider wtdp, string tableName, string guid)
        {
            DbCommand cmd = wtdp.GetCommand($"DELETE  FROM {tableName} WHERE WTGUID = @WTGUID;");
            DbParameter p = cmd.CreateParameter();
            p.ParameterName = "@WTGUID";
            p.Value = guid ?? "";
            cmd.Parameters.Add(p);
            wtdp.ExecuteNonQuery(cmd);
        }

        public static void ClearAllByWTGUID(WTDataProvider wtdp)
        {
            WTID.DBDeleteAllByGUID(wtdp, "WTDIDList", TempSettings.GetInstance().WTGUID);
            WTID.DBDeleteAllByGUID(wtdp, "WTDNCTextFile", TempSettings.GetInstance().WTGUID);
        }
        public static void ClearAllByOldTimeStamp(WTDataProvider wtdp)
        {
            WTID.DBDeleteAllByOldTimeStamp(wtdp, "WTDIDList");
            WTID.DBDeleteAllByOldTimeStamp(wtdp, "WTDNCTextFile");
        }
        public static void DBDeleteAllByOldTimeStamp(WTDataProvider wtdp, string tableName)
        {
            string sql = $"DELETE FROM {tableName} WHERE PTS < @OldPTS;";
            DbCommand cmd = wtdp.GetCommand(sql);
            DbParameter p = wtdp.GetDbParameterOfDateTime("@OldPTS", DateTime.Now.AddHours(-24)); //no culture dependency - no displayed, this is sql only, therefore - is allows us always to use the current date and time
            cmd.Parameters.Add(p);
            wtdp.ExecuteNonQuery(cmd);
        }

        public static void CreateCompatibilityViews(WTDataProvider WTDP)
        {
            if (!WTDP.IsConnectionActive)
            {
                WTDP.OpenConnection();
            }
            string guid = TempSettings.GetInstance().WTGUID?.Replace("'", "''");
            if (WTDP.TableMetaExists("IDList", WTDataProvider.DbSchemaTarget.Tables))
            {
                // drop table if it's an old name table (first installer version used the wrong name) that would be used by views as name
                WTDP.ExecuteNonQuery("DROP TABLE IDList");
            }
            WTDP.CreateView("IDList", @"SELECT ID, Param1 FROM WTDIDList WHERE WTGUID = '" + guid + "'");
            if (WTDP.TableMetaExists("NCTextFile", WTDataProvider.DbSchemaTarget.Tables))
            {
                // drop table if it's an old name table (first installer version used the wrong name) that would be used by views as name
                WTDP.ExecuteNonQuery("DROP TABLE NCTextFile");
            }
            WTDP.CreateView("NCTextFile", @"SELECT Nr, TextLine FROM WTDNCTextFile WHERE WTGUID = '" + guid + "'");
        }
    }
    [DBTable("WTDIDList", "ID", KeyName = "ID")]
    public class WTDIDListEntry : WTID
    {
        [DBFieldLong]
        public Int64 ID { get; set; }
        [DBFieldLong()]
        public Int64 AppUserId { get; set; }
        [DBFieldString()]
        public string Param1 { get; set; }
        [DBFieldString()]
        public string Param2 { get; set; }
        [DBFieldString()]
        public string Param3 { get; set; }
        public static WTDIDListEntry GetFrom(object val)
        {
            return val as WTDIDListEntry ?? new WTDIDListEntry(WTDataProvider.WTDP, Convert.ToInt64(val));
        }
        public WTDIDListEntry(WTDataProvider _wtdp = null, long _activeNr = 0)
            : base(_wtdp)
        {
            this.ID = _activeNr;
            if (WTTechApplication.appUser != null)
            {
                this.AppUserId = WTTechApplication.appUser.AppUserId;

            }
            else
            {
                this.AppUserId = AppUser.GetUserByName(WTDP, TempSettings.GetInstance().UserName).AppUserId;
            }
        }
    }
    [DBTable("WTDNCTextFile", "ID", KeyName = "Nr")]
    public class WTDNCTextFileEntry : WTID
    {
        public WTDNCTextFileEntry(WTDataProvider _wtdp)
        {
            WTDP = _wtdp;
        }
        [DBFieldInt]
        public int Nr { get; set; }

        [DBFieldString()]
        public string TextLine { get; set; }
        /// <summary>
        /// overriden and return a key based on nr PLUS wtguid , as the NC text file is written to multiple times with a counter, but only the last lines makes up this file - and for each user separately
        /// </summary>
        /// <returns></returns>
        public override int DBInsert()
        {
            SetFieldOrPropertyValueByName(KeyName, GetLastKey(false, null, null, false) + 1);
            return base.DBInsert();
        }
        protected override string GetLastKeyCommandText()
        {
            return $"SELECT Max({KeyName}) AS LastKey FROM {TableName} WHERE WTGUID = '{this.WTGUID?.Replace("'", "''")}';";
        }
    }
}
