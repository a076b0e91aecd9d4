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
    public class Material : MaterialBase, IAppUserSelectionBound, ISettingBound
    {
        #region fields, properties and non-db business logic

        private string _DIN;
        private string _AFNOR;
        private string _BS;
        private string _UNI;
        private string _JIS;
        private string _SS;
        private string _GOST;
        private string _UNS;
        private string _USA;
        private string _User;

        /// <summary>
        /// Gets or sets the DIN.
        /// maps to DB field [DIN]
        /// </summary>
        [DBFieldString]
        public String DIN
        {
            get { return _DIN; }
            set
            {
                if ((value != _DIN))
                {
                    _DIN = value;
                    OnPropertyChanged("DIN");
                }
            }
        }

        /// <summary>
        /// Gets or sets the AFNOR.
        /// maps to DB field [AFNOR]
        /// </summary>
        [DBFieldString]
        public String AFNOR
        {
            get { return _AFNOR; }
            set
            {
                if ((value != _AFNOR))
                {
                    _AFNOR = value;
                    OnPropertyChanged("AFNOR");
                }
            }
        }

        /// <summary>
        /// Gets or sets the BS.
        /// maps to DB field [BS]
        /// </summary>
        [DBFieldString]
        public String BS
        {
            get { return _BS; }
            set
            {
                if ((value != _BS))
                {
                    _BS = value;
                    OnPropertyChanged("BS");
                }
            }
        }

        /// <summary>
        /// Gets or sets the UNI.
        /// maps to DB field [UNI]
        /// </summary>
        [DBFieldString]
        public String UNI
        {
            get { return _UNI; }
            set
            {
                if ((value != _UNI))
                {
                    _UNI = value;
                    OnPropertyChanged("UNI");
                }
            }
        }

        /// <summary>
        /// Gets or sets the JIS.
        /// maps to DB field [JIS]
        /// </summary>
        [DBFieldString]
        public String JIS
        {
            get { return _JIS; }
            set
            {
                if ((value != _JIS))
                {
                    _JIS = value;
                    OnPropertyChanged("JIS");
                }
            }
        }

        /// <summary>
        /// Gets or sets the SS.
        /// maps to DB field [SS]
        /// </summary>
        [DBFieldString]
        public String SS
        {
            get { return _SS; }
            set
            {
                if ((value != _SS))
                {
                    _SS = value;
                    OnPropertyChanged("SS");
                }
            }
        }

        /// <summary>
        /// Gets or sets the GOST.
        /// maps to DB field [GOST]
        /// </summary>
        [DBFieldString]
        public String GOST
        {
            get { return _GOST; }
            set
            {
                if ((value != _GOST))
                {
                    _GOST = value;
                    OnPropertyChanged("GOST");
                }
            }
        }

        /// <summary>
        /// Gets or sets the UNS.
        /// maps to DB field [UNS]
        /// </summary>
        [DBFieldString]
        public String UNS
        {
            get { return _UNS; }
            set
            {
                if ((value != _UNS))
                {
                    _UNS = value;
                    OnPropertyChanged("UNS");
                }
            }
        }

        /// <summary>
        /// Gets or sets the USA.
        /// maps to DB field [USA]
        /// </summary>
        [DBFieldString]
        public String USA
        {
            get { return _USA; }
            set
            {
                if ((value != _USA))
                {
                    _USA = value;
                    OnPropertyChanged("USA");
                }
            }
        }

        /// <summary>
        /// Gets or sets the User.
        /// maps to DB field [User]
        /// </summary>
        [DBFieldString(DBFieldName = "[User]")]
        public String User
        {
            get { return _User; }
            set
            {
                if ((value != _User))
                {
                    _User = value;
                    OnPropertyChanged("User");
                }
            }
        }
        #region Factory and Constructor
         /// <summary>
        /// Factory method to be used with IoC conatiner
        /// </summary>
        /// <param name="wtdp"></param>
        /// <returns></returns>
        public static Material GetInstance(WTDataProvider wtdp = null)
        {
            return new Material(wtdp);
        }
        
        /// <summary>
        ///  default constructor to allow factory method above and new opretator to work
        /// </summary>
        public Material()
            : base()
        {}

        /// <summary>
        /// parameterized constructor
        /// </summary>
        /// <param name="_wtdp"></param>
        /// <param name="_activeNr"></param>
        public Material(WTDataProvider _wtdp = null, long _activeNr = 0) :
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
            return string.Format("{0}, AFNOR='{1}'", base.ToString(), AFNOR);
        }
        #endregion misc methods
        #region IAppUserSelectionBound implementation

        /// <summary>
        /// implements <see cref="GalviDex.Base.IAppUserSelectionBound.SelectionName">    
        /// </summary>
        /// <returns></returns>
        public string SelectionName()
        {
            return "SelMaterialNr";
        }
        #endregion IAppUserSelectionBound implementation
    }
}
