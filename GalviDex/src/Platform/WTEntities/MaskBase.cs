using System.Linq;
using System.Data;
using System.Data.Common;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
	/// <summary>
	/// Base class for DBMask
	/// </summary>
	[DBTable("Masks", "ID", KeyName = "Nr")]
    public class MaskBase : WTDataBoundWithNumNoAutoKey
	{
		#region Properties

		[DBFieldInt(Autonumber = true)]
		public int Nr { get; set; }

		[DBFieldString(DBFieldName = "[Text]")]
		public string Text { get; set; }

		[DBFieldString]
		public string Code { get; set; }

        public string Description
        {
            get { return string.Format("{0}; {1}", Nr, Code); }
        }

		#endregion // Properties

		#region Initializing

		/// <summary>
		/// Empty constructor is necesarry for dynamic instanciation of child classes.
		/// </summary>
		public MaskBase() { }

		public MaskBase(WTDataProvider _wtdp, int _activeNr)
			: base(_wtdp)
		{
			Nr = _activeNr;
		}
		#endregion // Initializing
		#region Overridden properties

		public override void FillDataFromSource(DataRow dr)
		{
			// For now, we do our own mapping since we can't get generic attribute values from DataRows...

			Nr = WTDataProvider.GetFieldValue<int>(dr, "Nr");
			Code = WTDataProvider.GetFieldValue<string>(dr, "Code");
			
			ReplaceDataFromCatalog(dr);
		}

		// can be overridden by child classes to replace predefined data
		public virtual void ReplaceDataFromCatalog(DataRow dr)
		{
			Text = WTDataProvider.GetFieldValue<string>(dr, "Text");
		}

		#endregion // Overridden properties
	}
}
