using System;
using System.Data.Common;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Database entity that encapsulates a row of the table "Materials" where each column in the table maps to a field
    /// or property on this class. A row in the table represents an instance of this class.
    /// 
    /// NOTE: This class should contain the fields/properties required to interact with the database, other classes 
    /// would extend this class rather than this class having unrequired extended fields or unneccesary validation etc.
    /// </summary>
    [DBTable("Materials", "ID", KeyName = "Nr")]
    public class MaterialBase : WTEntity
    {
        #region fields, properties and non-db business logic

        private string _Description;
        private string _Quality;
        private string _StNr;
        private long _MatClassNr;

        [DBFieldLong]
        public override long Nr { get; set; }

        /// <summary>
        /// Gets or sets the Description.
        /// maps to DB field [Description]
        /// </summary>
        [DBFieldString]
        public String Description
        {
            get { return _Description; }
            set
            {
                if ((value != _Description))
                {
                    _Description = value;
                    OnPropertyChanged("Description");
                }
            }
        }

        /// <summary>
        /// Gets or sets the Quality.
        /// maps to DB field [Quality]
        /// </summary>
        [DBFieldString]
        public String Quality
        {
            get { return _Quality; }
            set
            {
                if ((value != _Quality))
                {
                    _Quality = value;
                    OnPropertyChanged("Quality");
                }
            }
        }

        /// <summary>
        /// Gets or sets the StNr.
        /// maps to DB field [StNr]
        /// </summary>
        [DBFieldString]
        public String StNr
        {
            get { return _StNr; }
            set
            {
                if ((value != _StNr))
                {
                    _StNr = value;
                    OnPropertyChanged("StNr");
                }
            }
        }

        /// <summary>
        /// Gets or sets the MatClassNr.
        /// maps to DB field [MatClassNr]
        /// </summary>
        [DBFieldLong]
        public long MatClassNr
        {
            get { return _MatClassNr; }
            set
            {
                if ((value != _MatClassNr))
                {
                    _MatClassNr = value;
                    OnPropertyChanged("MatClassNr");
                }
            }
        }
        public int MatClassNrAsInt
        {
            get { return Convert.ToInt32(MatClassNr); }
            set { MatClassNr = value; }
        }
        #region Factory and Constructor
         /// <summary>
        /// Factory method to be used with IoC conatiner
        /// </summary>
        /// <param name="wtdp"></param>
        /// <returns></returns>
        public static MaterialBase GetInstance(WTDataProvider wtdp)
        {
            return new MaterialBase(wtdp);
        }
        
        /// <summary>
        ///  default constructor to allow factory method above and new opretator to work
        /// </summary>
        public MaterialBase()
            : base()
        {}

        /// <summary>
        /// parameterized constructor
        /// </summary>
        /// <param name="_wtdp"></param>
        /// <param name="_activeNr"></param>
        public MaterialBase(WTDataProvider _wtdp = null, long _activeNr = 0) :
            base(_wtdp, _activeNr) { }
        #endregion
        #endregion fields, properties and non-db business logic

        #region misc methods
        /// <summary>
        /// Override the ToString method to help with debugging
        /// </summary>
        /// <returns>calss name, field values</returns>
        public override string ToString()
        {
            return string.Format("{0} instance: Nr={1}, MatClassNr={2}, Quality='{3}', StNr={4}, Decsription='{5}'",
                GetType().Name, Nr,MatClassNr,Quality,StNr,Description);
        }
        #endregion misc methods



        public override int DBInsert()
        {
            DelGetLastKey  ahandler;
            if (AppUserSettings.GetInstance().MasterOwnerNr == 1)
            {
                ahandler = GetLastKeyLanriNor;
                this.Nr = ahandler(null, true, null, null, false) - 1;
            }
            else
            {
                ahandler = GetKey;
                this.Nr = ahandler(null, true, null, null, false) + 1;
            }
            int retVal;
            int lastkey = 0;
            AssignValuesToInsertParameters();
            DbConnection conn = WTDP.GetConnection(true, false);
            DbTransaction trans = conn.BeginTransaction();
            try
            {
                retVal = WTDP.ExecuteNonQuery(InsertCommand, conn, trans);
                this.Changed &= retVal == 0;
                lastkey = ahandler(null, true, conn, trans, true);
            }
            catch (Exception ex)
            {
                try
                {
                    trans.Rollback();
                }
                catch (System.InvalidOperationException)
                { }
                throw;
            }
            finally
            {
                WTDP.ReleaseConnection(conn);
            }
            this.Nr = lastkey;
            return retVal;
        }
        protected int GetLastKeyLanriNor(string cmdText = null, bool raiseExceptionIfNotFound = true, DbConnection conn = null, DbTransaction trans = null, bool commitTransaction = false)
        {
            if (cmdText == null)
            {
                cmdText = GetLastKeyLanriNorCommandText();
            }
            object last = WTDP.ExecuteScalar(WTDP.GetCommand(cmdText), conn, trans, commitTransaction);
            if (last != null && last != DBNull.Value)
            {
                int val = Convert.ToInt32(last);
                if (val <= 0) // zero or below
                {
                    return val;
                }
                return 0;
            }
            else
            {
                if (raiseExceptionIfNotFound)
                { throw new WTRecordNotFoundException(string.Format("No records found when trying to find last value for identity column using query '{0}'", cmdText)); }
                else
                { return 0; }
            }
        }
        protected string GetLastKeyLanriNorCommandText()
        {
            return "SELECT Min(" + KeyName + ") AS LastKey FROM " + TableName + ";";
        }

        private delegate int DelGetLastKey(string cmdText = null, bool raiseExceptionIfNotFound = true, DbConnection conn = null, DbTransaction trans = null, bool commitTransaction = false);
    }
}
