/*
 * Represents one physical copy (duplo) of a tool, stored as a row in ToolDuplos, with its current,
 * previous and default storage places, measured dimensions, remaining life, lock state and audit
 * stamps. Related tool, location and place records are loaded lazily through
 * WTDataBound.GetReferencedEntity, and display properties fall back to 0 or "" when a reference is
 * missing. A DuploNr change is remembered in prevDuploNr, so that DBUpdate and DBUpdateOrInsert
 * can renumber matching tool list extension rows before saving. Static and instance helpers number
 * new duplos per tool, find a default unload place near a machine, and edit job and lock data with
 * direct SQL.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
	/// <summary>
	/// Persisted to the ToolDuplos table keyed by ID; properties marked Copyable = false are
	/// location, usage, lock, audit and origin data.
	/// </summary>
	[DBTable("ToolDuplos", "ID")]
	public class ToolDuplo : SimplestToolDuplo
	{
		private Tool_allData _tool;
		public Tool_allData Tool
		{
			get
			{
				// Resolves the tool from ToolNr and caches it in _tool; the delegate asks
				// FillSomeData only for the listed tool fields, which ToolText, Size and
				// UpdateNewInstance read.
				return WTDataBound.GetReferencedEntity<Tool_allData>(ToolNr, ref _tool, delegate (Tool_allData tool)
				{
					return (Tool_allData)tool.FillSomeData(new[] { nameof(Tool.TNumber), nameof(Tool.Descript), nameof(Tool.Design), nameof(Tool.Drawing), nameof(Tool.Sort), nameof(Tool.Size), nameof(Tool.ToolLife) });
				});
			}
		}

		private int _ToolNr;
		[DBFieldInt]
		public int ToolNr
		{
			get { return _ToolNr; }
			set { SetField<int>(ref _ToolNr, value); }
		}

		/// <summary>
		/// Description and design of the referenced tool.
		/// </summary>
		public string ToolText
		{ get { return Tool != null ? (Tool.Descript + ", " + Tool.Design) : ""; } }

		private int _DuploNr;
		[DBFieldInt(Copyable = false)]
		public int DuploNr
		{
			get { return _DuploNr; }
			set
			{
				// Records the first DuploNr assigned, usually the loaded value, as the baseline.
				// Example: loaded as 3, then set to 5, prevDuploNr stays 3 until
				// CheckAndUpdateDuploNrInLists moves list rows from 3 to 5. A first value of 0 is
				// treated as no baseline, so the next assignment replaces it.
				if (prevDuploNr == null || prevDuploNr == 0)
					prevDuploNr = value;
				SetField<int>(ref _DuploNr, value);
			}
		}

		/// <summary>
		/// prevDuploNr has no DB attribute; it is only in-memory state for renumbering list
		/// entries.
		/// </summary>
		private int? _PrevLoc, prevDuploNr;
		[DBFieldInt(DefaultValue = null, Copyable = false)]
		public int? PrevLoc
		{
			get { return _PrevLoc; }
			set { SetField<int?>(ref _PrevLoc, value); }
		}

		private Location _prevLocation = null;
		#region References

		private Location PrevLocation
		{
			get
			{
				return WTDataBound.GetReferencedEntity<Location>(PrevLoc, ref this._prevLocation, delegate (Location loc)
				{
					return (Location)loc.FillSomeData(new[] { nameof(Location.Name) });
				});
			}
		}
		/// <summary>
		/// Gives "" when PrevLoc is null or does not resolve to a location.
		/// </summary>
		public string PrevLocName { get { return PrevLocation?.Name ?? ""; } }
		#endregion

		private int? _PrevPlace;
		[DBFieldInt(DefaultValue = null, Copyable = false)]
		public int? PrevPlace
		{
			get { return _PrevPlace; }
			set { SetField<int?>(ref _PrevPlace, value); }
		}

		private LocationPlace _prevLocationPlace = null;
		#region References

		private LocationPlace PrevLocationPlace
		{
			get
			{
				return WTDataBound.GetReferencedEntity<LocationPlace>(PrevPlace, ref this._prevLocationPlace, delegate (LocationPlace place)
				{
					return (LocationPlace)place.FillSomeData(new[] { nameof(LocationPlace.Dim1), nameof(LocationPlace.Dim2), nameof(LocationPlace.Dim3), nameof(LocationPlace.Name) });
				});
			}
		}
		/// <summary>
		/// The PPlace values give 0 and "" when PrevPlace does not resolve, so callers get defaults
		/// instead of a null check.
		/// </summary>
		public int PPlaceD1 { get { return PrevLocationPlace != null ? PrevLocationPlace.Dim1 : 0; } }
		public int PPlaceD2 { get { return PrevLocationPlace != null ? PrevLocationPlace.Dim2 : 0; } }
		public int PPlaceD3 { get { return PrevLocationPlace != null ? PrevLocationPlace.Dim3 : 0; } }
		public string PPlaceName { get { return PrevLocationPlace?.Name ?? ""; } }

		#endregion

		private long _CurLoc;
		[DBFieldLong(Copyable = false)]
		public long CurLoc
		{
			get { return _CurLoc; }
			set { SetField<long>(ref _CurLoc, value); }
		}

		private Location _curLocation = null;
		#region References

		public Location CurLocation
		{
			get
			{
				// CurLoc is a long but is narrowed to int for the lookup; Name and UpLocationId
				// are loaded.
				return WTDataBound.GetReferencedEntity<Location>((int)CurLoc, ref this._curLocation, delegate (Location loc)
				{
					return (Location)loc.FillSomeData(new[] { nameof(Location.Name), nameof(Location.UpLocationId) });
				});
			}
		}
		public string CurLocationName { get { return CurLocation?.Name ?? ""; } }
		#endregion

		private int? _CurPlace;
		[DBFieldInt(DefaultValue = null, Copyable = false)]
		public int? CurPlace
		{
			get { return _CurPlace; }
			set { SetField<int?>(ref _CurPlace, value); }
		}
		private LocationPlace _curLocationPlace = null;
		#region References

		public LocationPlace CurLocationPlace
		{
			get
			{
				return WTDataBound.GetReferencedEntity<LocationPlace>(CurPlace, ref this._curLocationPlace, delegate (LocationPlace place)
				{
					// Unlike the previous-place lookup, this also loads LocationId, so the place's
					// owning location is available.
					return (LocationPlace)place.FillSomeData(new[] { nameof(LocationPlace.Dim1), nameof(LocationPlace.Dim2), nameof(LocationPlace.Dim3), nameof(LocationPlace.Name), nameof(LocationPlace.LocationId) });
				});
			}
		}

		public int CPlaceD1 { get { return CurLocationPlace != null ? CurLocationPlace.Dim1 : 0; } }
		public int CPlaceD2 { get { return CurLocationPlace != null ? CurLocationPlace.Dim2 : 0; } }
		public int CPlaceD3 { get { return CurLocationPlace != null ? CurLocationPlace.Dim3 : 0; } }
		public string CPlaceName { get { return CurLocationPlace?.Name ?? ""; } }
		#endregion

		private int? _DefPlace;
		[DBFieldInt(DefaultValue = null)]
		public int? DefPlace
		{
			get { return _DefPlace; }
			set { SetField<int?>(ref _DefPlace, value); }
		}

		private int _Station;
		[DBFieldInt]
		public int Station
		{
			get { return _Station; }
			set { SetField<int>(ref _Station, value); }
		}

		private int _T;
		[DBFieldInt]
		public int T
		{
			get { return _T; }
			set { SetField<int>(ref _T, value); }
		}

		private float _ToolLife = 1;
		[DBFieldFloat(DefaultValue = 1)]
		public float ToolLife
		{
			get { return _ToolLife; }
			set
			{
				// Clamps to the 0..1 fraction range, e.g. 1.3 is stored as 1 and -0.2 as 0.
				if (value < 0) value = 0; else if (value > 1) value = 1;
				SetField<float>(ref _ToolLife, value);
			}
		}
		public string ToolLifeString
		{
			// Shows the fraction as a whole percent in the current culture, e.g. 0.75 becomes 75
			// percent.
			get { return ToolLife.ToString("P0", CultureInfo.CurrentCulture); }
			set
			{
				float newValue;
				// Text that does not parse leaves ToolLife unchanged; parsed values still go
				// through the clamp in ToolLife.
				if (WTPercentValueFormatter.TryParse(value, out newValue))
					ToolLife = newValue;
			}
		}

		private int _D1;
		[DBFieldInt]
		public int D1
		{
			get { return _D1; }
			set { SetField<int>(ref _D1, value); }
		}

		private double _D1val;
		[DBFieldFloat]
		public double D1val
		{
			get { return _D1val; }
			set { SetField<double>(ref _D1val, value); }
		}

		private int _H1;
		[DBFieldInt]
		public int H1
		{
			get { return _H1; }
			set { SetField<int>(ref _H1, value); }
		}

		private double _H1val;
		[DBFieldFloat]
		public double H1val
		{
			get { return _H1val; }
			set { SetField<double>(ref _H1val, value); }
		}

		private int _D2;
		[DBFieldInt]
		public int D2
		{
			get { return _D2; }
			set { SetField<int>(ref _D2, value); }
		}

		private double _D2val;
		[DBFieldFloat]
		public double D2val
		{
			get { return _D2val; }
			set { SetField<double>(ref _D2val, value); }
		}

		private int _H2;
		[DBFieldInt]
		public int H2
		{
			get { return _H2; }
			set { SetField<int>(ref _H2, value); }
		}

		private double _H2val;
		[DBFieldFloat]
		public double H2val
		{
			get { return _H2val; }
			set { SetField<double>(ref _H2val, value); }
		}




		private int _D3;
		[DBFieldInt]
		public int D3
		{
			get { return _D3; }
			set { SetField<int>(ref _D3, value); }
		}

		private double _D3val;
		[DBFieldFloat]
		public double D3val
		{
			get { return _D3val; }
			set { SetField<double>(ref _D3val, value); }
		}

		private int _H3;
		[DBFieldInt]
		public int H3
		{
			get { return _H3; }
			set { SetField<int>(ref _H3, value); }
		}

		private double _H3val;
		[DBFieldFloat]
		public double H3val
		{
			get { return _H3val; }
			set { SetField<double>(ref _H3val, value); }
		}

		private DateTime? _Measured;
		[DBFieldDateTime(DefaultValue = null)]
		public DateTime? Measured
		{
			get { return _Measured; }
			set { SetField<DateTime?>(ref _Measured, value); }
		}

		private DateTime? _LastUsed;
		[DBFieldDateTime(DefaultValue = null, Copyable = false)]
		public DateTime? LastUsed
		{
			get { return _LastUsed; }
			set { SetField<DateTime?>(ref _LastUsed, value); }
		}

		private bool _Locked;
		[DBFieldBool(Copyable = false)]
		public bool Locked
		{
			get { return _Locked; }
			set { SetField<bool>(ref _Locked, value); }
		}

		private DateTime _GDate;
		[DBFieldDateTime(Copyable = false)]
		public DateTime GDate
		{
			get { return _GDate; }
			// The audit fields are assigned directly instead of through SetField, unlike the other
			// persisted properties.
			set { _GDate = value; }
		}

		private string _GUser;
		[DBFieldString(Copyable = false)]
		public string GUser
		{
			get { return _GUser; }
			set { _GUser = value; }
		}

		private DateTime _MDate;
		[DBFieldDateTime(Copyable = false)]
		public DateTime MDate
		{
			get { return _MDate; }
			set { _MDate = value; }
		}

		private string _MUser;
		[DBFieldString(Copyable = false)]
		public string MUser
		{
			get { return _MUser; }
			set { _MUser = value; }
		}
		public string LUser
		{
			// The user column is shown only while locked; SetLocked writes the current user into
			// MUser with the lock change.
			get { return !Locked ? "" : MUser; }
		}

		private int? _OriginId;
		[DBFieldInt(DefaultValue = null, Copyable = false)]
		public int? OriginId
		{
			get { return _OriginId; }
			set { SetField<int?>(ref _OriginId, value); }
		}

		private short? _OriginState;
		[DBFieldNullableShort(Copyable = false)]
		public short? OriginState
		{
			get { return _OriginState; }
			set { SetField<short?>(ref _OriginState, value); }
		}

		private string _How;
		[DBFieldString(Copyable = false)]
		public string How
		{
			get { return _How; }
			set { SetField<string>(ref _How, value); }
		}

		public int Size
		{
			// Gives 0 when the tool reference cannot be resolved.
			get { return (Tool == null) ? 0 : (int)Tool.Size; }
			set { Tool.Size = value; }
		}

		public static ToolDuplo CreateNew(int ToolNr)
		{
			// DuploNr is the highest number for this tool plus one, and GetScalar's 0 default
			// makes the first duplo 1. The row is inserted at once. T is not set here, unlike
			// UpdateNewInstance.
			var toolDuplo = new ToolDuplo(null, 0)
			{
				ToolNr = ToolNr,
				DuploNr = WTDataProvider.WTDP.GetScalar<int>($"SELECT Max(ToolDuplos.DuploNr) FROM ToolDuplos WHERE ToolNr = {ToolNr};", 0) + 1,
				CurLoc = LocationBase.GetMinLocationIdOfLocationType(null, LocationType.ToolCrib),
				GDate = DateTime.Now,
				MDate = DateTime.Now,
				GUser = WTTechApplication.appUser.Name,
				MUser = WTTechApplication.appUser.Name
			};
			// Inserting immediately reserves the new DuploNr in the table, so a later max query
			// sees it.
			toolDuplo.DBInsert();
			return toolDuplo;
		}

		public ToolDuplo() : base()
		{ }

		public ToolDuplo(WTDataProvider _wtdp = null, long duploId = 0) : base(_wtdp, duploId)
		{ }

		public override string ToString()
		{
			return $"{base.ToString()}, ToolNr='{ToolNr}', DuploNr={DuploNr}, MDate={MDate}";
		}

		public override void PrepareThisForCopy()
		{
			// After the base copy preparation, the copy is renumbered as the next duplo of the
			// same tool and gets new audit stamps and the default tool crib location.
			base.PrepareThisForCopy();
			this.UpdateNewInstance(this.ToolNr);
		}

		public static ToolDuplo GetNewInstance(int toolNr)
		{
			return new ToolDuplo().UpdateNewInstance(toolNr);
		}

		public static Object GetDuploIdByToolNr(WTDataProvider wtdp, int toolNr)
		{
			return wtdp.ExecuteScalar($"SELECT Id FROM ToolDuplos WHERE ToolNr=@toolNr", new[] { "@toolNr" }, new object[] { toolNr });
		}

		/// <summary>
		/// ToolNr must be set first, because Tool, read later for T, resolves from it. DuploNr
		/// comes from the stored maximum, so unsaved instances for the same tool get the same
		/// number.
		/// </summary>
		protected ToolDuplo UpdateNewInstance(int toolNr)
		{
			this.ToolNr = toolNr;
			UpdateToolAndDate();
			this.DuploNr = GetMaxDuploNr(toolNr) + 1;
			this.T = Tool.TNumber;
			// The lowest location id of type ToolCrib is the starting location for new duplos.
			this.CurLoc = LocationBase.GetMinLocationIdOfLocationType(null, LocationType.ToolCrib);
			return this;
		}

		public void UpdateToolAndDate()
		{
			MUser = GUser = WTTechApplication.appUser.Name;
			MDate = GDate = DateTime.Now;
		}

		private static int GetMaxDuploNr(int toolNr = 0)
		{
			// Returns 0 when the tool has no duplos, so callers adding one start at 1.
			return WTDataProvider.WTDP.GetScalar<int>($"SELECT MAX({nameof(DuploNr)}) FROM ToolDuplos WHERE {nameof(ToolNr)} = {toolNr};", 0);
		}

		public void UpdateModified()
		{
			MDate = DateTime.Now;
			MUser = WTTechApplication.appUser.Name;
		}

		public override int DBUpdate()
		{
			// List rows are renumbered before saving, and the modification stamp is set before the
			// base update writes the row.
			CheckAndUpdateDuploNrInLists();
			UpdateModified();
			return base.DBUpdate();
		}
		public override int DBUpdateOrInsert()
		{
			// Unlike DBUpdate, this path does not refresh MDate and MUser.
			CheckAndUpdateDuploNrInLists();
			return base.DBUpdateOrInsert();
		}

		/// <summary>Update also DuploNr in ToolListExt, when it will be changed.</summary>
		private void CheckAndUpdateDuploNrInLists()
		{
			// Nothing happens without a baseline or when the number is unchanged. Afterwards the
			// baseline becomes the current number, so repeated saves do not update the lists
			// again.
			if (prevDuploNr != null && prevDuploNr != DuploNr)
			{
				var ttExts = new ToolListToolExtByToolAndDuploNr(ToolNr, prevDuploNr.Value);
				ttExts.Load();
				foreach (var _ttExt in ttExts)
				{
					// Each extension row found under the old number gets S set to the new DuploNr
					// and is saved on its own.
					_ttExt.S = DuploNr;
					_ttExt.DBUpdate();
				}
			}
			prevDuploNr = DuploNr;
		}
		#region Local help methods

		/// <summary> Set Locked attribute on True or False. If true, the duplo become read only. </summary>
		public void SetLocked(bool locked)
		{
			// An unsaved duplo (ID 0) has no row to lock, so neither the field nor the database
			// changes.
			if (ID == 0)
				return;
			Locked = locked;
			// The in-memory flag and the stored row are both set, and the stored row also gets the
			// MDate and MUser stamp.
			ToolDuplo.SetLocked(this.IDAsInt, locked);
		}

		public static void SetLocked(int id, bool lockedState)
		{
			SetLocked(new[] { id }, lockedState);
		}

		public static void SetLocked(IEnumerable<int> ids, bool lockedState)
		{
			// Zero ids are dropped, e.g. ids 4, 0, 7 give "Id=4 OR Id=7". If nothing remains, no
			// statement is run.
			string sqlWhereClause = String.Join(" OR ", ids.Where(id => id != 0).Select(id => $"Id={id}"));
			if (string.IsNullOrEmpty(sqlWhereClause))
				return;
			string updateLock = $"UPDATE ToolDuplos SET Locked = @LockedState, MDate = @MDate, MUser = @MUser WHERE {sqlWhereClause};";
			WTDataProvider.WTDP.ExecuteNonQuery(updateLock, new[] { "@LockedState", "@MDate", "@MUser" }, new object[] { lockedState, DateTime.Now, WTTechApplication.appUser.Name });
		}

		/// <summary>Return true, if the CurPlace is the defaultplace of this duplo.</summary>
		public bool IsOnDefaultPlace()
		{
			// True when the duplo's current place has this duplo's tool as DefTool; DefDuploNr is
			// not compared here.
			return WTDP.ScalarExists($"SELECT ToolDuplos.Id FROM ToolDuplos INNER JOIN LocationPlaces ON ToolDuplos.CurPlace = LocationPlaces.Id " +
				$"WHERE LocationPlaces.DefTool = ToolDuplos.ToolNr AND ToolDuplos.Id = {ID};");
		}

		/// <summary>Gibt einen freie Position im ersten übereinstimmenden Magazin, dass an der angegebenen Maschinenposition steht zurück. (Sucht nur die erste passende LocationId)</summary>
		public SimplestLocation GetDefaultUnloadLocation(int fromMachineLocation, bool hasToBeFree)
		{
			// Passes true to get the location of the chosen place instead of the place itself.
			return (SimplestLocation)GetDefaultUnloadLocationPlace(fromMachineLocation, true, hasToBeFree);
		}

		/// <summary>Gibt einen freie Position im ersten übereinstimmenden Magazin, dass an der angegebenen Maschinenposition steht zurück. (Sucht nur die erste passende PlaceId)</summary>
		public LocationPlace GetDefaultUnloadPlace(int fromMachineLocation, bool hasToBeFree)
		{
			return (LocationPlace)GetDefaultUnloadLocationPlace(fromMachineLocation, false, hasToBeFree);
		}

		/// <param name="LocationNotPlace">True for return location, false for place.</param>
		private object GetDefaultUnloadLocationPlace(int fromMachineLocation, bool locationNotPlace, bool hasToBeFree)
		{
			// An id of 0 means no matching place, which becomes null for both public callers.
			int id = GetDefaultUnloadLocationPlaceId(fromMachineLocation, locationNotPlace, hasToBeFree);
			if (id == 0)
				return null;
			if (!locationNotPlace)
				return new LocationPlace(null, id);
			// Only the location's Name is loaded for the returned object.
			return new SimplestLocation(null, id).FillSomeData(nameof(SimplestLocation.Name));
		}

		/// <param name="LocationNotPlace">True for return locationId, false for returing placeId.</param>
		private int GetDefaultUnloadLocationPlaceId(int fromMachineLocation, bool LocationNotPlace, bool hasToBeFree)
		{
			string sqlAdd = "";
			if (hasToBeFree)
				sqlAdd = "AND ToolDuplos.Id IS NULL ";	//Only free places, an empty tool or no tool place
			// Four candidate sets: Prio 0 places are defined for this exact tool and duplo number,
			// Prio 1 places for this tool with any duplo number. Each set is searched in the
			// sections under the machine's storage location and in the sections under the stocks
			// of the machine's tool crib. Sorting by Prio then DefDuploNr descending makes exact
			// matches win, and only the first row is used.
			string sql = "SELECT * FROM ( " +
						"SELECT MStockSections.LocationId, LocationPlaces.Id AS PlaceId, DefDuploNr, DefTool, 0 AS Prio FROM (ToolDuplos RIGHT JOIN (LocationPlaces INNER JOIN " +
						"(Locations AS MStockSections INNER JOIN (Locations AS MLocation INNER JOIN Locations AS MStock ON MLocation.StorageLocationId = MStock.LocationId) " +
						"ON MStockSections.UpLocationId = MStock.LocationId) ON LocationPlaces.LocationId = MStockSections.LocationId) " +
						"ON ToolDuplos.CurPlace = LocationPlaces.Id) " +
						"WHERE MLocation.LocationId=@MachineLId AND (LocationPlaces.DefDuploNr=@UDuploNr AND LocationPlaces.DefTool=@UToolNr) " + sqlAdd +
					") AS Select1 UNION ( " +
						"SELECT ToolCribStockSections.LocationId, LocationPlaces.Id AS PlaceId, DefDuploNr, DefTool, 0 AS Prio FROM (ToolDuplos RIGHT JOIN (LocationPlaces INNER JOIN " +
						"(Locations AS ToolCribStockSections INNER JOIN (Locations AS ToolCribStocks INNER JOIN (Locations AS MLocation INNER JOIN Locations AS ToolCrib ON MLocation.ToolCribId = ToolCrib.LocationId) " +
						"ON ToolCribStocks.UpLocationId = ToolCrib.LocationId) ON ToolCribStockSections.UpLocationId = ToolCribStocks.LocationId) " +
						"ON LocationPlaces.LocationId = ToolCribStockSections.LocationId) ON ToolDuplos.CurPlace = LocationPlaces.Id) " +
						"WHERE MLocation.LocationId=@MachineLId AND (LocationPlaces.DefDuploNr=@UDuploNr AND LocationPlaces.DefTool=@UToolNr) " + sqlAdd +
					") UNION ( " +
						"SELECT MStockSections.LocationId, LocationPlaces.Id AS PlaceId, DefDuploNr, DefTool, 1 AS Prio FROM (ToolDuplos RIGHT JOIN (LocationPlaces INNER JOIN " +
						"(Locations AS MStockSections INNER JOIN (Locations AS MLocation INNER JOIN Locations AS MStock ON MLocation.StorageLocationId = MStock.LocationId) " +
						"ON MStockSections.UpLocationId = MStock.LocationId) ON LocationPlaces.LocationId = MStockSections.LocationId) " +
						"ON ToolDuplos.CurPlace = LocationPlaces.Id) " +
						"WHERE MLocation.LocationId=@MachineLId AND (LocationPlaces.DefTool=@UToolNr) " + sqlAdd +
					") UNION ( " +
						"SELECT ToolCribStockSections.LocationId, LocationPlaces.Id AS PlaceId, DefDuploNr, DefTool, 1 AS Prio FROM (ToolDuplos RIGHT JOIN (LocationPlaces INNER JOIN " +
						"(Locations AS ToolCribStockSections INNER JOIN (Locations AS ToolCribStocks INNER JOIN (Locations AS MLocation INNER JOIN Locations AS ToolCrib ON MLocation.ToolCribId = ToolCrib.LocationId) " +
						"ON ToolCribStocks.UpLocationId = ToolCrib.LocationId) ON ToolCribStockSections.UpLocationId = ToolCribStocks.LocationId) " +
						"ON LocationPlaces.LocationId = ToolCribStockSections.LocationId) ON ToolDuplos.CurPlace = LocationPlaces.Id) " +
						"WHERE MLocation.LocationId=@MachineLId AND (LocationPlaces.DefTool=@UToolNr) " + sqlAdd +
					") ORDER BY Prio ASC, DefDuploNr DESC, DefTool ASC;";
			// The parameters bind the machine location and this duplo's current DuploNr and
			// ToolNr, so unsaved number changes affect the search.
			DataTable dt = WTDP.OpenDataTable(sql, new[] { "@MachineLId", "@UDuploNr", "@UToolNr" }, new object[] { fromMachineLocation, DuploNr, ToolNr });
			if (dt.Rows.Count > 0)
			{
				int locationId = WTDataProvider.GetFieldValue<int>(dt.Rows[0], "LocationId");
				int placeId = WTDataProvider.GetFieldValue<int>(dt.Rows[0], "PlaceId");
				return LocationNotPlace ? locationId : placeId;
			}
			return 0;
		}

		protected bool IsAttachedToAnyMachine()
		{
			// True when the duplo's current location sits directly under a location of type
			// MachineLoc.
			return WTDP.ScalarExists("SELECT TOP 1 ToolDuplos.ToolNr FROM (ToolDuplos INNER JOIN Locations ON ToolDuplos.CurLoc = Locations.LocationId) INNER JOIN Locations AS ParentLocation ON Locations.UpLocationId = ParentLocation.LocationId " +
				$"WHERE ToolDuplos.Id = {ID} AND ParentLocation.LocationTypeId = {(int)LocationType.MachineLoc};");
		}

		/// <summary>Check if this ToolDuplo is used in a job that was started but not end.</summary>
		public bool IsUsedInActiveJobs(out Job usedJob, int? locationId = null)
		{
			// When locationId is given, a duplo currently at that location is not reported.
			string sqlExceptMachine = locationId.HasValue ? $" AND ToolDuplos.CurLoc <> {locationId}" : "";
			// A job counts as active when its status is above 30 and below Complete, and only job
			// entries still bound to a tool list tool count; TOP 1 returns a single job.
			string sql = $"SELECT TOP 1 ToolNr, DuploNr, Jobs.Id FROM " +
				$" (ToolDuplos INNER JOIN JobDuplos ON JobDuplos.DuploId = ToolDuplos.Id) INNER JOIN" +
				$" Jobs ON JobDuplos.JobId = Jobs.Id WHERE ToolDuplos.Id = {ID}{sqlExceptMachine}" +
				$" AND Jobs.Status > 30 AND Jobs.Status < {(int)industryInterfaceState.Complete} AND JobDuplos.ToolListTool IS NOT NULL;";
			var reader = WTDP.OpenDataTable(sql);
			if (reader.Rows.Count > 0)
			{
				// Only the job's MLocationId is loaded for the caller.
				usedJob = (Job)new Job(null, reader.Rows[0].Field<int>("Id")).FillSomeData(nameof(Job.MLocationId));
				// Overwrites ToolNr and DuploNr with the stored values; the DuploNr setter moves
				// prevDuploNr only if it has no baseline yet.
				this.ToolNr = reader.Rows[0].Field<int>("ToolNr");
				this.DuploNr = reader.Rows[0].Field<int>("DuploNr");
				return true;
			}
			usedJob = null;
			return false;
		}

		public void RemoveFromAllJobs()
		{
			// Add-on rows are deleted first, because they are found through the JobDuplos rows
			// that the next statement removes.
			WTDP.ExecuteNonQuery($"DELETE FROM JobAddOn WHERE JobAddOn.JobDuploId IN (SELECT JobDuplos.Id FROM JobDuplos WHERE JobDuplos.DuploId = {ID})");
			WTDP.ExecuteNonQuery($"DELETE JobDuplos FROM JobDuplos WHERE DuploId = {ID};");
		}

		public void RemoveFromJob(long jobId)
		{
			// Same order as RemoveFromAllJobs, limited to the entries of one job.
			WTDP.ExecuteNonQuery($"DELETE FROM JobAddOn WHERE JobDuploId IN (SELECT JobDuplos.Id FROM JobDuplos WHERE JobDuplos.DuploId = {ID} AND " +
				$"JobDuplos.JobID = {jobId})");

			WTDP.ExecuteNonQuery($"DELETE FROM JobDuplos WHERE DuploId = {ID} AND JobID = {jobId}");
		}

		protected void ClearOriginData()
		{
			// Clears origin data on this row and on every row whose OriginId refers to this duplo.
			WTDP.ExecuteNonQuery($"UPDATE ToolDuplos SET OriginId = NULL, OriginState = NULL WHERE  Id={ID} OR OriginId={ID};");
		}

		protected void UnbindFromToolListTool(int jobId)
		{
			// Keeps the JobDuplos row for this job but unbinds it, so IsUsedInActiveJobs no longer
			// counts it.
			WTDP.ExecuteNonQuery($"UPDATE JobDuplos SET ToolListTool = NULL WHERE DuploId = {ID} AND JobId = {jobId}");
		}
		#endregion
	}
}
