using System;
using System.Data;
using GalviDex.Base;
using GalviDex.Base.Collections;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Having primary key as ID, it has a OwnerNr which is FK to the table Owner
    /// </summary>
    [DBTable("", KeyName = "ID")]
    public class FKOwner : WTDataBoundWithNumNoAutoKey, IHasOwner
    {
        /// <summary>
        /// Factor by which the OwnerNr will be multiplied and added of to yield the ID (primary key)
        /// as a concatenation of OwnerNr and Nr (local primary key) where Nr fits into low 16 bits of numeric value.
        /// </summary>
        public const int OwnerNrFactor = 1 << 16;

        #region Declarations.
        protected WTLanguage WTL;
        private Owner _owner;
        private string _OName;
        #endregion Declarations.

        #region Properties.

        #region Provisioned primary key.
        [DBFieldInt(Copyable= false)]  
        public int Nr { get; set; }
        /// <summary>
        /// Nr accessed as int.
        /// </summary> 
        public int NrAsInt
        {
            get { return Nr; }
            set { Nr = value; }
        }
        #endregion Provisioned primary key.

        #region System generated primary key
        [DBFieldInt(Copyable = false)]
        public int ID { get; set; } //primary key ( OwnerNr*OwnerNrFactor + nr)
        #endregion System generated primary key

        #region Owner connection.
        [DBFieldInt(DefaultValue = (short)0)]
        public virtual short OwnerNr { get; set; }

        public Owner owner
        {
            get
            {
                if(WTDP != null) //wtdp is not set in IUpdatableFromCat interpretation
                {
                    //caching & new value reading policy
                    if ((_owner == null) || (OwnerNr != _owner.Nr))
                    {
                        _owner = new Owner(WTDP, OwnerNr);
                        _owner.FillData(false);
                    }
                }
                return _owner;
            }
        }
        #endregion Owner connection.

        #region Preserved source data.
        public string OName
        {
            get { return _OName; }
            set { _OName = value; }
        }
        #endregion Preserved source data.

        public virtual string Name { get; set; }
        #endregion Properties.

        #region Constructors
        public FKOwner()
        {
        }

        public FKOwner(WTDataProvider wtdp) : base(wtdp)
        {
            WTL = WTLanguage.GetInstance("WTT", false);
        }
       
        public FKOwner(WTDataProvider wtdp, int id) : this(wtdp)
        {
            ID = id;
        }
        #endregion Constructors

        #region Overrides

        #region FillData
        public override void FillDataFromSource(DataRow dr)
        {
            ID      = WTDataProvider.GetFieldValue<int>(dr, "ID");
            Nr      = WTDataProvider.GetFieldValue<int>(dr, "Nr");
            OwnerNr = WTDataProvider.GetFieldValue<short>(dr, "OwnerNr");

            // OName may not be selected by the query that fills the data - then it is taken from the owner
            try
            {
                OName   = WTDataProvider.GetFieldValue<string>(dr, "OName");
            }
            catch(ArgumentException )
            {
                if (owner != null)
                {
                    OName = owner.OName;
                }
            }
        }
        #endregion FillData methods

        #region Key settings- ID and Nr
        /// <summary>
        /// Language id of the text used for new names.
        /// </summary>
        protected virtual int NewNameLangId { get { return 0; } } //default, not used
        /// <summary>
        /// Get translated name in form of [lang.getId(newNameLangId)] [newNr]
        /// </summary>
        /// <returns></returns>
        public virtual string GetNewName(long newNr)
        {
            return String.Format("{0} {1}", WTL.GetMsgSafe(NewNameLangId, "New "+ GetType().Name), newNr);
        }

        private void SetNewName()
        {
            if((Name == null) || (Name.Length == 0)) 
            {
                Name = GetNewName(ID);
            }
        }

        /// <summary>
        /// Settings before insert according to chosen Owner.
        /// </summary>
        protected void SetKeyValue()
        {
            SetKeyValues(null);
        }

        /// <summary>
        /// Overriden to set master owner and generate IDs.
        /// </summary>
        /// <param name="value">null</param>
        public override void SetKeyValues(object value)
        {
            SetNewKeys((short?)AppUserSettings.GetInstance().MasterOwnerNr);
        }

        public virtual void SetNewKeys(short? masterOwnerNr)
        {
            SetNewKeys(this, masterOwnerNr);
            OName = owner.OName;
        }

        /// <summary>
        /// Sets OwnerNr, Nr and ID of the given instance according to the master owner.
        /// </summary>
        /// 
        /// <param name="owned"></param>
        /// <param name="masterOwnerNr"></param>
        public static void SetNewKeys(IHasOwner owned, short? masterOwnerNr)
        {
            owned.OwnerNr = masterOwnerNr ?? (short)1;
            if (owned.ID == 0)
            {
                if (owned.NrAsInt == 0)
                {
                    using (WTDataSet wtds = owned.WTDP.OpenDataset(String.Format("SELECT MAX(Nr) AS maxNr FROM {0} WHERE (OwnerNr={1});",
                                                owned.TableName, owned.OwnerNr)))
                    {
                        if (wtds.IsEmpty())
                        {
                            owned.NrAsInt = short.MinValue; //start of a new series
                        }
                        else
                        {
                            int maxNr = wtds.GetFieldValue<int>("maxNr");
                            if(maxNr == short.MaxValue)
                            {
                                throw new ArgumentOutOfRangeException("Nr", short.MaxValue, String.Format("Number of parts for requested owner({0}) reached its limit",masterOwnerNr));
                            }
                            owned.NrAsInt = maxNr + 1; //because it is almost sure that maxNr is not regular autoincrement of some system, we have to calculate new value                            
                        }
                    }
                }
               owned.ID = GetID(owned);
            }
            else
            {
                owned.NrAsInt = GetNr(owned); //it may be necessary to handle cases when ID is set, but OwnerNr is not in sync
            }
        }

        public static bool AreOwnerKeysConsistent(IHasOwner owned)
        {
            return (owned.ID != 0) && (owned.ID == (owned.OwnerNr * OwnerNrFactor + owned.NrAsInt));
        }

        public static int GetOwnerNrByID(IHasOwner owned)
        {
            return (owned.ID - owned.NrAsInt) / OwnerNrFactor;
        }

        public static int GetNr(IHasOwner owned)
        {
            return owned.ID - (owned.OwnerNr * OwnerNrFactor);
        }

        public static int GetID(IHasOwner owned)
        {
            return (owned.OwnerNr * OwnerNrFactor + owned.NrAsInt);
        }

        bool AreKeysConsistent
        {
            get
            {
                return AreOwnerKeysConsistent(this);
            }
        }

        public int GetOwnerNr()
        {
            return GetOwnerNrByID(this);
        }

        #endregion Key setting - ID and Nr

        public override int DBInsert()
        {
            if (!AreKeysConsistent)
            {
                SetKeyValue();
            }

            SetNewName();

            return base.DBInsert();
        }

        public override void PrepareThisForCopy()
        {
            base.PrepareThisForCopy();
            SetNewKeys((short?)AppUserSettings.GetInstance().MasterOwnerNr);
            SetNewName();
        }

        public override string ToString()
        {
            return String.Format("{0} instance: ID={1}, Nr={2}, OwnerNr={3}",
                                 this.GetType().Name,
                                 ID,
                                 Nr,
                                 OwnerNr);
        }
        #endregion Overrides
    }
}
