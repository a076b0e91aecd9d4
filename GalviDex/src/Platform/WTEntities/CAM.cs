/*
 * Maps the CAMs table to an entity keyed by a long ID and declares a list type for loading its
 * rows. Unlike CAMTools, its ID attribute sets no Autonumber flag. Each setter passes the property
 * name to SetField, so every change goes through the base class's field logic. CAMsList adds
 * nothing to WTDataBoundList beyond binding it to CAM.
 */
using System.Windows.Forms;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("CAMs", "ID", KeyName = "ID")]
    public class CAM : WTDataBoundWithNumNoAutoKey
    {
        #region Fields
        private long _ID;
        private string _Name;
        private string _Tag;
        private bool _Visible;
        #endregion

        #region Properties;
        /// <summary>
        /// The column name is given explicitly, and no Autonumber flag is set, unlike CAMTools.ID.
        /// </summary>
        [DBFieldLong("ID")]
        public long ID
        {
            get { return _ID; }
            set { SetField(ref _ID, value, "ID"); }
        }
        [DBFieldString]
        public string Name
        {
            get { return _Name; }
            set { SetField(ref _Name, value, "Name"); }
        }
        [DBFieldString]
        public string Tag
        {
            get { return _Tag; }
            set { SetField(ref _Tag, value, "Tag"); }
        }
        [DBFieldBool]
        public bool Visible
        {
            get { return _Visible; }
            set { SetField(ref _Visible, value, "Visible"); }
        }
        #endregion

        public CAM() : base() { }
        /// <summary>
        /// ID is assigned through its setter, so SetField also runs for the initial key.
        /// </summary>
        public CAM(WTDataProvider _wtdp = null, long id = 0) : base(_wtdp)
        {
            ID = id;
        }

        public override string ToString()
        {
            // GetType().Name keeps the type name correct for subclasses.
            return string.Format("{0} instance: ID={1}, Name='{2}', Tag='{3}', Visible={4};", GetType().Name, ID, Name, Tag, Visible);
        }
    }

    public class CAMsList : WTDataBoundList<CAM>
    {
        public CAMsList(WTDataProvider wtdp) : base(wtdp) { }
    }
}
