/*
 * Maps one row of the Machines table, keyed by Nr, holding a name, a remark and two flags that
 * disable tools and tool lists. When it is inserted with an empty name, it is first given a
 * default name: a text from the language table followed by the next key number.
 */
using GalviDex.Base;
using System;
using System.Data.Common;
using GalviDex.Base.Collections;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("Machines", KeyName = "Nr")]
    public class MachineBase : WTEntity
    {
        private string _Name;
        /// <summary>
        /// Only the two-argument constructor sets this, so GetNewName loads it on demand when the
        /// parameterless constructor was used.
        /// </summary>
        private WTLanguage wtl;

        [DBFieldString(Copyable = false)]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        private string _Rem;
        [DBFieldString]
        public string Rem
        {
            get { return _Rem; }
            set { _Rem = value; }
        }

        /// <summary>
        /// Disables item from taken in use in GalviDex (currently disables tools and tool lists).
        /// </summary>
        [DBFieldBool] 
        public bool DisableTools
        {
            get;
            set;
        }

        /// <summary>
        /// Disables tool lists from taken in use in GalviDex.
        /// </summary>
        [DBFieldBool]
        public bool DisableToolLists
        {
            get;
            set;
        }

        public MachineBase() : base()
        {   
        }

        public MachineBase(WTDataProvider _wtdp, long _activeNr)
            : base(_wtdp, _activeNr)
        {
            wtl = WTLanguage.GetInstance("WTT", false);
        }

        #region Other

        public string GetNewName(long newNr)
        {
            if (wtl == null)
                wtl = WTLanguage.GetInstance("WTT", false);
            return wtl.GetMsgSafe(1, "New machine type") + " " + newNr.ToString();
        }
        #endregion

        public override int DBInsert()
        {
            if ((Name == null) || (Name.Length == 0))
            { 
                // The number is the last key reported by a Machine instance plus one. For example,
                // a last key of 7 yields the default text followed by " 8".
                Name = GetNewName(new Machine(WTDP, 0).GetLastKey() + 1);
            }

            return base.DBInsert();
        }

        /// <summary>
        /// Placeholder {3} puts the type name first, even though it is passed as the last argument.
        /// </summary>
        public override string ToString()
        {
            //Columns may not be FULLY set at this momant
            return String.Format("{3} instance: Nr={0}, Name='{1}', Rem='{2}'",
                                 Nr,
                                 Name,
                                 Rem,
                                 GetType().Name);
        }
    }
}
