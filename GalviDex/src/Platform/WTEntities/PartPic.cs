/*
 * Represents one PartPics row: names, an optional DXF path, a modification date, four picture
 * blobs and two sets of reference and size values. Rows come in through FillDataFromSource or the
 * catalog methods, which round each float to five decimals. The DXF methods pick a blob, view type
 * and metafile geometry by DXFViewConfig and hand them to WTComp to write a file, and OpenDXF then
 * opens that file in an external application. Saved updates are reported to
 * WTEntityChangeObserver, and static helpers query or update PartPics and Parts directly.
 */
using System;
using System.IO;
using System.Data.Common;
using System.Collections.Generic;
using System.Data;

using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
	[DBTable("PartPics", "ID", KeyName = "ID")]
	public class PartPic : PartPicBase, IUpdatableFromCat, IHasBLOBMember, ITempSettingBound, ISettingBound
	{
		private static readonly Logger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

		#region Constructors
		public PartPic()
			: base()
		{
		}

		public PartPic(WTDataProvider wtdp = null, int id = 0)
			: base(wtdp, id)
		{
		}
		#endregion

		#region DBFields
		/// <summary>
		/// Full path of a DXF file linked to this picture; GetDXFExportDefaultFilename prefers it
		/// over a generated name except for the PartShape view.
		/// </summary>
		private string _DXFFullFileName;
		[DBFieldString(Copyable = false)]
		public string DXFFullFileName
		{
			get { return _DXFFullFileName; }
			set
			{
				if (value != _DXFFullFileName)
				{
					_DXFFullFileName = value;
					OnPropertyChanged("DXFFullFileName");
				}
			}
		}

		private DateTime _MDate;
		[DBFieldDateTime(DefaultValue = null)]
		public DateTime MDate
		{
			get { return _MDate; }
			set
			{
				if (value != _MDate)
				{
					_MDate = value;
					OnPropertyChanged("MDate");
				}
			}
		}
		[DBFieldBLOB]
		public byte[] PicDetail { get; set; }
		[DBFieldBLOB]
		public byte[] PicDraft1 { get; set; }
		[DBFieldBLOB]
		public byte[] PicDraft2 { get; set; }
		[DBFieldBLOB]
		public byte[] PartShape { get; set; }

		/// <summary>
		/// Each float field is stored in a private auto-property; the public wrapper raises
		/// OnPropertyChanged only when the value differs exactly.
		/// </summary>
		private float _Ref1X { get; set; }
		[DBFieldFloat]
		public float Ref1X
		{
			get { return _Ref1X; }
			set { if (value != _Ref1X) { _Ref1X = value; OnPropertyChanged("Ref1X"); } }
		}

		private float _Ref1Z { get; set; }
		[DBFieldFloat]
		public float Ref1Z
		{
			get { return _Ref1Z; }
			set { if (value != _Ref1Z) { _Ref1Z = value; OnPropertyChanged("Ref1Z"); } }
		}

		private float _Size1X { get; set; }
		[DBFieldFloat]
		public float Size1X
		{
			get { return _Size1X; }
			set { if (value != _Size1X) { _Size1X = value; OnPropertyChanged("Size1X"); } }
		}

		private float _Size1Z { get; set; }
		[DBFieldFloat]
		public float Size1Z
		{
			get { return _Size1Z; }
			set { if (value != _Size1Z) { _Size1Z = value; OnPropertyChanged("Size1Z"); } }
		}

		private float _Ref2X { get; set; }
		[DBFieldFloat]
		public float Ref2X
		{
			get { return _Ref2X; }
			set { if (value != _Ref2X) { _Ref2X = value; OnPropertyChanged("Ref2X"); } }
		}

		private float _Ref2Z { get; set; }
		[DBFieldFloat]
		public float Ref2Z
		{
			get { return _Ref2Z; }
			set { if (value != _Ref2Z) { _Ref2Z = value; OnPropertyChanged("Ref2Z"); } }
		}

		private float _Size2X { get; set; }
		[DBFieldFloat]
		public float Size2X
		{
			get { return _Size2X; }
			set { if (value != _Size2X) { _Size2X = value; OnPropertyChanged("Size2X"); } }
		}

		private float _Size2Z { get; set; }
		[DBFieldFloat]
		public float Size2Z
		{
			get { return _Size2Z; }
			set { if (value != _Size2Z) { _Size2Z = value; OnPropertyChanged("Size2Z"); } }
		}

		private float _RefLength1 { get; set; }
		[DBFieldFloat]
		public float RefLength1
		{
			get { return _RefLength1; }
			set { if (value != _RefLength1) { _RefLength1 = value; OnPropertyChanged("RefLength1"); } }
		}
		private float _RefLength2 { get; set; }
		[DBFieldFloat]
		public float RefLength2
		{
			get { return _RefLength2; }
			set { if (value != _RefLength2) { _RefLength2 = value; OnPropertyChanged("RefLength2"); } }
		}
		#endregion

		protected override int NewNameLangId
		{
			get { return 10000; }
		}

		public override string ToString()
		{
			return String.Format("{0}, MDate={1}'", base.ToString(), MDate);
		}

		#region SpecialFields
		// These classes are for holding more special things dor a PartPic
		#region Geometry to get Rectangular for smaller figures

		private PartPicMetafileGeometry _MetafileGeometry1;
		/// <summary>
		/// Created on first read from this picture; assigning null makes the next read build a
		/// fresh instance.
		/// </summary>
		public PartPicMetafileGeometry MetafileGeometry1
		{
			get
			{
				if (_MetafileGeometry1 == null)
				{
					_MetafileGeometry1 = new PartPicMetafileGeometry(this);
				}
				return _MetafileGeometry1;
			}
			set
			{
				_MetafileGeometry1 = value;
			}
		}
		private PartPicMetafileGeometry2 _MetafileGeometry2;
		public PartPicMetafileGeometry2 MetafileGeometry2
		{
			get
			{
				if (_MetafileGeometry2 == null)
				{
					_MetafileGeometry2 = new PartPicMetafileGeometry2(this);
				}
				return _MetafileGeometry2;
			}
			set
			{
				_MetafileGeometry2 = value;
			}
		}
		#endregion
		#endregion

		#region DXF-related functions
		/// <summary>
		/// PartShape always gets "&lt;Export&gt;\Name1-Shape.dxf", even when DXFFullFileName is
		/// set. Other views use DXFFullFileName when it is non-empty, else
		/// "&lt;Export&gt;\Name1.dxf". Example: Name1 "A12", no stored path, view PicDraft1 gives
		/// "&lt;Export&gt;\A12.dxf". Path.Combine throws when Name1 is null.
		/// </summary>
		public string GetDXFExportDefaultFilename(DXFViewConfig dvc)
		{
			if (DXFViewConfig.PartShape == dvc)
			{
				return Path.Combine(WTDataPaths.Export, Name1) + "-Shape.dxf";
			}
			else if (!String.IsNullOrEmpty(DXFFullFileName))
			{
				return DXFFullFileName;
			}
			else
			{
				return Path.Combine(WTDataPaths.Export, Name1) + ".dxf";
			}
		}

		/// <summary>
		/// New keys come from the base first, then the modification date is stamped with the local
		/// time.
		/// </summary>
		public override void SetNewKeys(short? masterOwnerNr)
		{
			base.SetNewKeys(masterOwnerNr);

			//Set the new values
			MDate = DateTime.Now;
		}

		/// <summary>
		/// Uses WTComp.xml from the global config directory as the converter configuration.
		/// </summary>
		public void ExportDXF(string dxfFile, DXFViewConfig dvc)
		{
			ExportDXF(dxfFile, Path.Combine(WTIO.GlobalConfigDirectory, "WTComp.xml"), dvc);
		}

		/// <summary>
		/// The default is the DXF1 view with PicDraft1 and MetafileGeometry1. PicDraft2 switches
		/// all three. PartShape switches the view and the data but keeps MetafileGeometry1.
		/// </summary>
		public void ExportDXF(string dxfFile, string wtCompXMLCfgLocation, DXFViewConfig dvc)
		{
			WTCompViewType wtcvt = WTCompViewType.DXF1;
			byte[] apsPicData = PicDraft1;
			IMetafileGeometry imfg = MetafileGeometry1;
			if (DXFViewConfig.PicDraft2 == dvc)
			{
				wtcvt = WTCompViewType.DXF2;
				apsPicData = PicDraft2;
				imfg = MetafileGeometry2;
			}
			else if (DXFViewConfig.PartShape == dvc)
			{
				wtcvt = WTCompViewType.PartShape;
				apsPicData = PartShape;
			}

			// This check runs before the try block, so a missing directory surfaces as
			// DirectoryNotFoundException and not as WTEntityException. A bare file name has an
			// empty directory part, and Directory.Exists returns false for an empty string, so it
			// throws here.
			if (!Directory.Exists(Path.GetDirectoryName(dxfFile)))
			{
				throw new DirectoryNotFoundException(String.Format("ExportDXF: Directory is not found for {0}", dxfFile));
			}
			try
			{
				// Create an export from it
				WTComp wtc = new WTComp();

				// The view configuration has to be set before the binary data and the write call
				// that depend on it.
				wtc.set_config_by_view(wtcvt, imfg);
				wtc.set_bin_data(apsPicData);
				wtc.write_dxf(dxfFile, wtCompXMLCfgLocation, imfg);
			}
			catch (Exception ex)
			{
				throw new WTEntityException(String.Format("An error has happened while exporting WTComp object PicDraft1 to DXF file {0}", dxfFile), ex);
			}
		}

		/// <summary>
		/// If the default file is missing, the same file name is tried under the Export folder.
		/// Example: a missing "D:\cad\a.dxf" becomes "&lt;Export&gt;\a.dxf". If that is also
		/// missing, the picture is exported there. The launcher then opens whichever path remains.
		/// </summary>
		public void OpenDXF(DXFViewConfig dvc)
		{
			string dxfFile = GetDXFExportDefaultFilename(dvc);
			//Check if the default filename still exists. If not, just use the filename as a part from WTDataPaths.Export and retry 1ce
			//If then still not exists, create one from the picture
			//This should allow a user to separate the DXF files from the Data folder
			if (dxfFile == "" || !File.Exists(dxfFile))
			{
				dxfFile = Path.Combine(WTDataPaths.Export, Path.GetFileName(dxfFile));
				if (!File.Exists(dxfFile))
				{
					try
					{
						ExportDXF(dxfFile, dvc);
					}
					catch (Exception ex)
					{
						throw ex;
					}
				}
			}

			GenericAppLauncher gal = new GenericAppLauncher(dxfFile);
			gal.LaunchApp("", false);
		}
		#endregion

		/// <summary>
		/// Base fields are filled first, then this class's columns. The floats are rounded to five
		/// decimals through double, e.g. 12.3456789 becomes 12.34568. Each assignment goes through
		/// a setter, so change notifications fire.
		/// </summary>
		public override void FillDataFromSource(DataRow dr)
		{
			base.FillDataFromSource(dr);
			DXFFullFileName = WTDataProvider.GetFieldValue<string>(dr, "DXFFullFileName");
			MDate = WTDataProvider.GetFieldValue<DateTime>(dr, "MDate");
			PicDetail = WTDataProvider.GetFieldValue<byte[]>(dr, "PicDetail");
			PicDraft1 = WTDataProvider.GetFieldValue<byte[]>(dr, "PicDraft1");
			PicDraft2 = WTDataProvider.GetFieldValue<byte[]>(dr, "PicDraft2");
			PartShape = WTDataProvider.GetFieldValue<byte[]>(dr, "PartShape");
			Ref1X = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Ref1X"), 5));
			Ref1Z = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Ref1Z"), 5));
			RefLength1 = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "RefLength1"), 5));
			RefLength2 = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "RefLength2"), 5));
			Size1X = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Size1X"), 5));
			Size1Z = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Size1Z"), 5));
			Ref2X = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Ref2X"), 5));
			Ref2Z = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Ref2Z"), 5));
			Size2X = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Size2X"), 5));
			Size2Z = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Size2Z"), 5));

			// OName is copied from the owner object rather than read from the row.
			OName = (owner).OName;
		}

		/// <summary>
		/// Factory that lets generic loaders create a PartPic bound to a provider and key.
		/// </summary>
		public WTDataBound GetWTDataBoundInstance(WTDataProvider wtdp, int keyvalue)
		{
			return new PartPic(wtdp, keyvalue);
		}

		public void FillDataFromCatalog(DataRow dr)
		{
			FillDataFromSource(dr);
		}

		/// <summary>
		/// Copies only the content columns. Keys, owner and OName are left as they are, so the
		/// existing record keeps its identity while its names, path, date, blobs and geometry are
		/// replaced.
		/// </summary>
		public void ReplaceDataFromCatalog(DataRow dr)
		{
			Name1 = WTDataProvider.GetFieldValue<string>(dr, "Name1");
			Name2 = WTDataProvider.GetFieldValue<string>(dr, "Name2");
			DXFFullFileName = WTDataProvider.GetFieldValue<string>(dr, "DXFFullFileName");
			MDate = WTDataProvider.GetFieldValue<DateTime>(dr, "MDate");
			PicDetail = WTDataProvider.GetFieldValue<byte[]>(dr, "PicDetail");
			PicDraft1 = WTDataProvider.GetFieldValue<byte[]>(dr, "PicDraft1");
			PicDraft2 = WTDataProvider.GetFieldValue<byte[]>(dr, "PicDraft2");
			PartShape = WTDataProvider.GetFieldValue<byte[]>(dr, "PartShape");
			Ref1X = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Ref1X"), 5));
			Ref1Z = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Ref1Z"), 5));
			RefLength1 = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "RefLength1"), 5));
			RefLength2 = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "RefLength2"), 5));
			Size1X = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Size1X"), 5));
			Size1Z = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Size1Z"), 5));
			Ref2X = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Ref2X"), 5));
			Ref2Z = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Ref2Z"), 5));
			Size2X = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Size2X"), 5));
			Size2Z = Convert.ToSingle(Math.Round(WTDataProvider.GetFieldValue<float>(dr, "Size2Z"), 5));
		}

		/// <summary>
		/// Sets the same MDate, which may be null, on every PartPics row of one owner and returns
		/// what ExecuteNonQuery reports.
		/// </summary>
		public static int UpdateMDateForOwnerPartPics(DateTime? mDate, int ownerNr)
		{
			string query = "UPDATE PartPics SET MDate=@MDate WHERE OwnerNr=@OwnerNr;";
			return WTDataProvider.GetDefaultInstance().ExecuteNonQuery(GetWTDataProvider().GetCommand(query, new string[] { "@MDate", "@OwnerNr" }, new object[] { mDate, ownerNr }));
		}

		#region DB stuff
		/// <summary>
		/// Change listeners are notified only when the base update reports at least one affected
		/// row.
		/// </summary>
		public override int DBUpdate()
		{
			int i = base.DBUpdate();
			if (i > 0)
			{
				WTEntityChangeObserver.GetInstance().NotifyPartPicChanged(this, Nr, UpdateMode.ById, EntityState.Modified);
			}
			return i;
		}
		#endregion

		#region verschiedene helper
		/// <summary>
		/// The query finds this ID only when PartShape is NULL. So the result is true when a shape
		/// is stored, and also when no row with this ID exists.
		/// </summary>
		public bool HasUserShape()
		{
			//Benutzer Festlegungen fuer Shapes
			string SQL_hasUserShape = String.Format("SELECT ID FROM PartPics WHERE ID = {0} AND PartShape IS NULL", ID);
			DataTable dt = WTDataProvider.GetTable(WTDP.OpenDataset(SQL_hasUserShape));
			return (dt.Rows.Count == 0);
		}
		/// <summary>
		/// Works like HasUserShape but tests PicDetail. It is true when a detail picture is stored
		/// or the ID has no row.
		/// </summary>
		public bool HasPartPic()
		{
			//Benutzer Festlegungen fuer Bilder
			string SQL_hasPartPic = String.Format("SELECT ID FROM PartPics WHERE ID = {0} AND PicDetail IS NULL", ID);
			DataTable dt = WTDataProvider.GetTable(WTDP.OpenDataset(SQL_hasPartPic));
			return (dt.Rows.Count == 0);
		}

		/// <summary>
		/// A null ID yields an empty list without touching the database; otherwise the result is
		/// the IDs of all Parts rows that reference this picture.
		/// </summary>
		public static IEnumerable<int> UsedInParts(int? partPicId)
		{
			if (partPicId == null)
			{
				return new List<int>();
			}

			string query = @"SELECT ID FROM Parts WHERE PartPicID={0}";
			return WTDataProvider.GetDefaultInstance().OpenDataTable(query, partPicId).AsEnumerable().Select(dr => dr.Field<int>(@"ID"));
		}
		#endregion

		/// <summary>
		/// Key under which the active picture's ID is stored as a setting.
		/// </summary>
		public string SettingName()
		{
			return "ActivePartPicID";
		}
	}
}
