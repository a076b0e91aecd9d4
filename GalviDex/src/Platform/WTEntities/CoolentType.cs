/*
 * Maps rows of the CoolentTypes table to objects carrying one name column, and lists every row
 * ordered by Nr. FillDataFromSource copies only the CoolentType column into Name. CoolentName
 * gives a display form of that name without changing it. GetQuery supplies the SELECT for the list
 * base class.
 */
using System.Data;
using System.Data.Common;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("CoolentTypes", "ID", KeyName = "Nr")]
    public class CoolentType : WTEntity
    {
        #region Initializing

        public CoolentType()
            : base(null, 0L)
        {
        }

        public CoolentType(WTDataProvider _wtdp, long _activeNr)
            : base(_wtdp, _activeNr)
        {

        }

        #endregion // Initializing

        #region Properties
        private string _Name;
        [DBFieldString(DBFieldName = "CoolentType")]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Returns the name of the coolent, or "-" if the name is empty.
        /// Does NOT change the database content.
        /// </summary>
        public string CoolentName
        {
            // Only an exactly empty name maps to "-", so a null Name is returned as null; e.g.
            // Name "" gives "-" while "Water" stays "Water".
            get { return _Name == "" ? "-" : _Name; }
        }
        #endregion // Properties

        #region Overrides
        public override string ToString()
        {
            return string.Format("CoolentType instance: Nr={0}, Name='{1}'", Nr, Name);
        }

        public override void FillDataFromSource(DataRow dr)
        {
            
            // This override reads only the CoolentType column; Nr is not set from the row here.
            Name = WTDataProvider.GetFieldValue<string>(dr, "CoolentType");
        }
        #endregion // Overrides
    }

    public class CoolentTypes : EntitiesList<CoolentType>
    {
        public CoolentTypes(WTDataProvider wtdp)
            : base(wtdp)
        {
        }

        protected override string GetQuery()
        {
            // SELECT * keeps the CoolentType column that FillDataFromSource reads, and ORDER BY Nr
            // gives the list a stable order.
            return "SELECT * FROM CoolentTypes ORDER BY Nr;";
        }

        
    }
}
