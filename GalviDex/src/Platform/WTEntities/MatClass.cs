using System;
using System.Data.Common;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Database entity that encapsulates a row of the table "MatClasses" where each column in the table maps to a field
    /// or property on this class. A row in the table represents an instance of this class.
    /// 
    /// NOTE: This class should contain the fields/properties required to interact with the database, other classes 
    /// would extend this class rather than this class having unrequired extended fields or unneccesary validation etc.
    /// </summary>
    [DBTable("MatClasses", "ID", KeyName = "Nr")]
    public class MatClass : WTEntity, IAppUserSelectionBound, ISettingBound
    {
        #region fields, properties and non-db business logic

        private string _Description;
        private string _Quality;
        private string _DMC;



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
        /// Gets or sets the DMC.
        /// maps to DB field [DMC]
        /// </summary>
        [DBFieldString]
        public String DMC
        {
            get { return _DMC; }
            set
            {
                if ((value != _DMC))
                {
                    _DMC = value;
                    OnPropertyChanged("DMC");
                }
            }
        }
        #region Factory and Constructor
         /// <summary>
        /// Factory method to be used with IoC conatiner
        /// </summary>
        /// <param name="wtdp"></param>
        /// <returns></returns>
        public static MatClass GetInstance(WTDataProvider wtdp = null)
        {
            return new MatClass(wtdp);
        }
        
        /// <summary>
        ///  default constructor to allow factory method above and new opretator to work
        /// </summary>
        public MatClass()
            : base()
        {
        }

        /// <summary>
        /// parameterized constructor
        /// </summary>
        /// <param name="_wtdp"></param>
        /// <param name="_activeNr"></param>
        public MatClass(WTDataProvider _wtdp = null, long _activeNr = 0) :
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
            return string.Format("{0} instance: Nr={1}, DMC='{2}', Description='{3}', Quality='{4}'",
                GetType().Name, Nr, DMC, Description, Quality);
        }
        #endregion misc methods

        #region IAppUserSelectionBound implementation

        /// <summary>
        /// implements <see cref="GalviDex.Base.IAppUserSelectionBound.SelectionName">    
        /// </summary>
        /// <returns></returns>
        public string SelectionName()
        {
            return "SelMatClassNr";
        }
        #endregion IAppUserSelectionBound implementation
    }
}
