using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Represents a database table that holds all available licenses (ModuleCodes, SiteCodes).
    /// </summary>
    [DBTable("Licenses", "ID", KeyName = "Nr")]
    public class Licenses : WTDataBoundWithNumNoAutoKey
    {
        [DBFieldInt]
        public long Nr { get; set; }

        [DBFieldString]
        public string DisplayName { get; set; }
        /// <summary>
        /// Represents the database value for the license code key (DBFieldString).
        /// </summary>
        [DBFieldString]
        public string Lic { get; set; }
        /// <summary>
        /// Represents the database value for the HardLockID/(X)NumberID (DBFieldString).
        /// </summary>
        [DBFieldString]
        public string HLID { get; set; }

        /// <summary>
        /// Represents the database value for the encrypted license data (DBFieldBLOB).
        /// </summary>
        [DBFieldBLOB]
        public byte[] ECLic { get; set; }
        /// <summary>
        /// Represents the database value for field V (DBFieldInt).
        /// </summary>
        [DBFieldInt]
        public int V { get; set; }

        #region ctor

        private Licenses(WTDataProvider _wtdp = null, int _activeNr = 0)
            : base(_wtdp)
        {
            Nr = _activeNr;
        }

        #endregion

        /// <summary>
        /// Retrieves a license entry with the parameters provided.
        /// </summary>
        /// <param name="wtdp"></param>
        /// <param name="LicKey"></param>
        /// <param name="HLID"></param>
        /// <returns></returns>
        private static Licenses GetLicenseByKeyAndHLID(GalviDex.Base.WTDataProvider wtdp, string LicKey, string HLID)
        {
            string sqlQuery = "SELECT Nr FROM Licenses WHERE Lic = @LicenseKey AND HLID = @HLID";

            using (WTDataSet ds = wtdp.OpenDataset(sqlQuery, 
                new string[] { "@LicenseKey", "@HLID" },
                new object[] { LicKey, HLID })
                )
            {
                if (ds.IsEmpty())
                    return null;

                Licenses license = new Licenses(wtdp, ds.GetFieldValue<int>("Nr"));
                license.FillData(false);
                return license;
            }
        }

        /// <summary>
        /// Performs a write operation to add (or update) license information to the database.
        /// </summary>
        /// <param name="lc"></param>
        /// <param name="codesToBeRemovedOnSuccess">If the license addition succeeds, the license codes specified by this parameter will be (localy) removed by deleting their db tuples.</param>
        public static void AddLicense(string lc, string[] codesToBeRemovedOnSuccess = null)
        {
            GalviDex.Base.WTDataProvider wtdp = GalviDex.Base.WTDataProvider.GetDefaultInstance();
            if (codesToBeRemovedOnSuccess == null)
                codesToBeRemovedOnSuccess = new string[0];

            Licenses license = GetLicenseByKeyAndHLID(wtdp, lc, new string('0', 8));
            if (license == null)
            {
                license = new Licenses(wtdp);
                license.Nr = license.GetLastKey() + 1;
                license.Lic = lc;
                license.HLID = ModuleLicense.DefaultHLID;
            }
            license.V = 130;
            if (license.DBUpdateOrInsert() > 0)
            {
                // If the license has been added successfully, delete the previous license code that has been replaced by the
                // code just added
                if (codesToBeRemovedOnSuccess.Length > 0)
                {
                    foreach (string codeToBeRemoved in codesToBeRemovedOnSuccess)
                        wtdp.ExecuteNonQuery("DELETE FROM Licenses WHERE Lic = @LicenseKey AND HLID = @HLID",
                            new string[] { "@LicenseKey", "@HLID" },
                            new object[] { codeToBeRemoved, ModuleLicense.DefaultHLID });
                }
            }
        }
    }
}
