/*
 * Maps rows of CAMTools, linking a CamID to a ToolNr with two flags, and offers a bulk reset of
 * the Transferred flag for one tool. The base key Nr is redirected to the autonumbered ID, so code
 * that works through Nr reads and writes the same field. ResetTransferred writes through the
 * static WTDataProvider.WTDP, not through an instance provider.
 */
using System;
using System.Windows.Forms;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("CAMTools", "ID", KeyName = "ID")]
   public class CAMTools : WTEntity
    {
        #region Fields
        private int _ID;
        private int _CamID;
        private int _ToolNr;
        private bool _Transferred;
        private bool _UserModel;
        #endregion

        #region Constructors
        public CAMTools() : base(null) { }
        public CAMTools(WTDataProvider _wtdp, int id) : base(_wtdp) { ID = id; }
        #endregion
        #region Overridden/Redefined Properties

        /// <summary>
        /// Setting Nr narrows the long with Convert.ToInt32, which throws OverflowException outside
        /// the int range. Getting it widens ID.
        /// </summary>
        public override long Nr { get { return ID; } set { ID = Convert.ToInt32(value); } }
        #endregion

        #region Properties;
        /// <summary>
        /// The Autonumber flag marks ID as the generated key column.
        /// </summary>
        [DBFieldInt("ID", Autonumber = true)]
        public int ID
        {
            get { return _ID; }
            set { SetField(ref _ID, value, "ID"); }
        }
        [DBFieldInt]
        public int CamID
        {
            get { return _CamID; }
            set { SetField(ref _CamID, value, "CamID"); }
        }
       [DBFieldInt]
        public int ToolNr
        {
            get { return _ToolNr; }
            set { SetField(ref _ToolNr, value, "ToolNr"); }
        }
        [DBFieldBool]
        public bool Transferred
        {
            get { return _Transferred; }
            set { SetField(ref _Transferred, value, "Transferred"); }
        }
        [DBFieldBool]
        public bool UserModel
        {
            get { return _UserModel; }
            set { SetField(ref _UserModel, value, "UserModel"); }
        }
        #endregion
        /// <summary>
        /// Clears the flag on every row with that tool number, whatever its CamID. Instances
        /// already loaded in memory keep their old value.
        /// </summary>
        public static void ResetTransferred(int toolNr)
        {
            WTDataProvider.WTDP.ExecuteNonQuery($"UPDATE CAMTools SET Transferred=0 WHERE ToolNr={toolNr}");
        }
       public override string ToString()
        {
            return $"ID={ID}, CamID={CamID}, ToolNr={ToolNr}";
        }       
    }
}
