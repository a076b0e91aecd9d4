/*
 * Maps a row of AppUserRights to an entity whose key property AppRightId is the base NrAsInt
 * value. It adds a lookup by name and checks on the form of the name. GetRightByName runs a
 * parameterized query and fills a new instance through FillDataFromSource, which reads the three
 * columns from a DataRow.
 */
using GalviDex.Base;
using System;
using System.Data;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("AppUserRights", "ID", KeyName = "AppRightId")]
    public class AppUserRight : WTEntity
    {
        #region fields
        [DBFieldInt(Autonumber = true)]
        public int AppRightId { get { return NrAsInt; } set { NrAsInt = value; } }
        [DBFieldString]
        public string Name { get; set; }
        [DBFieldString]
        public string Description { get; set; }
        #endregion
        public AppUserRight() : base() { }
        public AppUserRight(WTDataProvider wtdp = null, int nr = 0) : base(wtdp,nr) { }

        /// <summary>
        /// Sets the key and text fields directly, without any database access.
        /// </summary>
        protected void Initialize(int rightId, string name, string descr)
        {
            Nr = rightId;
            Name = name;
            Description = descr;
        }
        public override void FillDataFromSource(DataRow dr)
        {
            AppRightId = WTDataProvider.GetFieldValue<int>(dr, "AppRightId");
            Name = WTDataProvider.GetFieldValue<string>(dr, "Name");
            Description = WTDataProvider.GetFieldValue<string>(dr, "Description");
        }

        public static AppUserRight GetRightByName(WTDataProvider wtdp, string rightName)
        {
            using(var dt = wtdp.OpenDataTable("SELECT AppRightId, Name, Description FROM AppUserRights WHERE Name = @Name", new[] { "@Name" }, new object[] { rightName }))
            {
                // Returns null when no right has that name. When several match, only the first row
                // is used.
                if (dt.Rows.Count == 0) return null;
                var aur = new AppUserRight(wtdp);
                aur.FillDataFromSource(dt.Rows[0]);
                return aur;
            }
        }
        public bool IsJCRight(string appCode, ref string JCStatus)
        {//CANL_JCR or CANL_JC03
            // With appCode 'CANL' and name 'CANL_JC03', the second underscore part is 'JC03' and
            // the text after 'JC' gives JCStatus '03'. When false is returned, the ref value is
            // left unchanged.
            if (Name.StartsWith(appCode + "_JC"))
            {
                JCStatus = Name.Split('_')[1].Substring(2);
                return true;
            }
            return false;
        }
        public bool IsR()
        {
            // True for any name ending in upper-case R, such as 'CANL_JCR'.
            return Name.EndsWith("R");
        }
        public override string ToString()
        {
            return string.Format("{0}, '{1}'", base.ToString(), Name);
        }
    }
}
