/*
 * Represents one storage place in a location, addressed by its own ID, which is not an autonumber,
 * and by coordinates Dim1 to Dim3, of which the location's Dimensions says how many are in use.
 * Beyond the mapped columns it tells whether a place is taken by a tool duplo. GetOccupyingDuploId
 * reads candidate duplos from the database and asks GetNeededPlaces which consecutive places each
 * tool spans for its TSize. Static helpers list a location's places with their current duplos and
 * append a new place after the last one in a source place's line.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Entity class for the 'LocationPlaces' table
    /// </summary>
    [DBTable("LocationPlaces", "ID")]
    public class LocationPlace : WTDataBoundWithNumNoAutoKey, IKey
    {
        private long _ID;
        /// <summary>
        /// From KeyName/IKey interface
        /// </summary>
        public long Nr { get => ID; set => ID = value; }

        /// <summary>
        /// From TableName
        /// </summary>
        [DBFieldLong]
        public long ID
        {
            get => _ID;
            set => SetField(ref _ID, value);
        }

        /// <summary>
        /// Narrowing cast used to compare against the int ids returned by GetNeededPlaces.
        /// </summary>
        public int IDAsInt => (int)ID;

        private long _LocationId;
        /// <summary>
        /// From KeyName
        /// </summary>
        [DBFieldLong]
        public long LocationId
        {
            get => _LocationId;
            set => SetField(ref _LocationId, value);
        }
        private int _Dim1;
        /// <summary>
        /// From KeyName
        /// </summary>
        [DBFieldInt]
        public int Dim1
        {
            get => _Dim1;
            set => SetField(ref _Dim1, value);
        }
        private int _Dim2;
        /// <summary>
        /// From KeyName
        /// </summary>
        [DBFieldInt]
        public int Dim2
        {
            get => _Dim2;
            set => SetField(ref _Dim2, value);
        }
        private int _Dim3;
        /// <summary>
        /// From KeyName
        /// </summary>
        [DBFieldInt]
        public int Dim3
        {
            get => _Dim3;
            set => SetField(ref _Dim3, value);
        }

        private string _Name;
        [DBFieldString]
        public string Name
        {
            get => _Name;
            set => SetField(ref _Name, value);
        }

        private long _DefTool;
        [DBFieldLong]
        public long DefTool
        {
            get => _DefTool;
            set => SetField(ref _DefTool, value);
        }

        private long _DefDuploNr;
        [DBFieldLong]
        public long DefDuploNr
        {
            get => _DefDuploNr;
            set => SetField(ref _DefDuploNr, value);
        }

        public LocationPlace() : base() { }
        public LocationPlace(WTDataProvider _wtdp = null, long placeId = 0)
            : base(_wtdp)
        {
            ID = placeId;
        }

        private Location _Location;
        /// <summary>
        /// Passed to GetReferencedEntity with _Location by reference, filling only the Dimensions
        /// column.
        /// </summary>
        private Location Location => GetReferencedEntity((int)LocationId, ref _Location,
            (Location loc) => (Location)loc.FillSomeData(new[] { "Dimensions" }));
        public int LocationDimensions => (int)Location.Dimensions;

        public int TNum
        {
            get
            {
                // Gives the coordinate of the deepest dimension in use; any other dimension count
                // reads Dim1.
                switch (LocationDimensions)
                {
                    case 3: return Dim3;
                    case 2: return Dim2;
                    default: return Dim1;
                }
            }
        }

        /// <summary>
        /// True when at least one ToolDuplos row has this place as its CurPlace.
        /// </summary>
        protected bool IsUsedInToolDuplos => WTDP.ScalarExists($"SELECT TOP 1 CurPlace FROM ToolDuplos WHERE CurPlace = {ID}");

        #region Convenience and helper functions
        public override string ToString() => $"{GetType().Name} instance: Id={ID}, LocationId='{LocationId}', Name={Name}, DefTool={DefTool}, DefDuplo={DefDuploNr} ...";
        public bool IsOccupied() => GetOccupyingDuploId().HasValue;

        /// <summary>
        /// Only LocationId needs filling: GetOccupyingDuploId works from ID, set by the
        /// constructor, and from LocationDimensions, which is loaded through LocationId.
        /// </summary>
        public static bool IsOccupied(int placeId) => 
            ((LocationPlace)new LocationPlace(null, placeId).FillSomeData(new[] { "LocationId" }))
                .GetOccupyingDuploId().HasValue;

        // See DuploOccupiesPlace query
        /// <summary>
        /// Determines if this place is occupied by a Duplo
        /// </summary>
        /// <returns>Null if _place isn't occupied, _duploId otherwise</returns>
        public int? GetOccupyingDuploId()
        {
            WTDataProvider wtdp = WTDataProvider.WTDP;
            int dimension = 0;
            DataTable curOccupant = wtdp.OpenDataTable(wtdp.GetQuery.S_DuploOccupiesPlace(), new[] { "@PlaceId" }, new object[] { ID });
            if (curOccupant.Rows.Count == 0) return null;
            else
            {
                // dimension names the coordinate that must match: 1 dimension gives 0 (no check),
                // 2 gives 1 and 3 gives 2; any other count also gives 0.
                if (LocationDimensions > 0 && LocationDimensions < 4) dimension = LocationDimensions - 1;
                DataView dv = new DataView(curOccupant);
                // IsNull turns a missing TSize into -1, so rows without a size, and rows whose
                // size is -1, are dropped.
                dv.RowFilter = "Not IsNull(TSize, -1) = -1";
                foreach (DataRow item in dv.ToTable().Rows)
                {
                    // If dimension = 0, occupation is only determined by the start tool occupying the first place
                    if ((dimension == 0) || Equals(item[$"Dim{dimension}"], item[$"lpwD{dimension}"]))
                    {
                        // The row's Id is the place the tool starts from; this place counts as
                        // occupied if it falls inside the span of TSize places computed from
                        // there.
                        if (item["TSize"] != DBNull.Value && (new List<int>(GetNeededPlaces(Convert.ToInt32(item["Id"]), Convert.ToInt32(item["TSize"]))).Contains(IDAsInt)))
                            return (int)item["DuploId"];
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Get a list of LocationPlaces Id/RowIndex numbers for a Tool TSize width,
        /// starting at PlaceId (centrally, downwards if TSize is even)
        /// </summary>
        /// <param name="PlaceId"></param>
        /// <param name="ToolSize"></param>
        /// <returns>An Int32 array of IDs</returns>
        public static int[] GetNeededPlaces(int PlaceId, int ToolSize)
        {
            // Sizes below 2 take only the given place, and no query is run.
            if (ToolSize < 2) return new int[] { PlaceId };

            // Lists every place of the location containing PlaceId, sorted by coordinates, so
            // neighbouring rows are neighbouring places.
            string qry = @"SELECT LocationPlaces.ID, LocationPlaces.Dim1, LocationPlaces.Dim2, LocationPlaces.Dim3, Locations.Dimensions " +
                @"FROM (Locations INNER JOIN LocationPlaces ON LocationPlaces.LocationId = Locations.LocationId) INNER JOIN LocationPlaces AS LocationPlacesWhere ON Locations.LocationId = LocationPlacesWhere.LocationId " +
                @"WHERE LocationPlacesWhere.Id = @PlaceId ORDER BY LocationPlaces.Dim1, LocationPlaces.Dim2, LocationPlaces.Dim3;";
            DataTable dt = WTDataProvider.WTDP.OpenDataTable(qry, new string[] { "@PlaceId" }, new object[] { PlaceId });
            // An unknown PlaceId yields no rows and so an empty span.
            if (dt.Rows.Count == 0) return new int[] { };

            int dimension = 0;
            if (Convert.ToInt32(dt.Rows[0]["Dimensions"]) > 0 && Convert.ToInt32(dt.Rows[0]["Dimensions"]) < 4)
                dimension = (Convert.ToInt32(dt.Rows[0]["Dimensions"]) - 1);
            List<int> nlp = new List<int>();

            // PlaceId is always among the rows because it belongs to the location being listed, so
            // pidx is its real position.
            int pidx = 0;
            for (int i = 0; i < dt.Rows.Count; i++)
                if (Convert.ToInt32(dt.Rows[i]["ID"]) == PlaceId)
                {
                    pidx = i;
                    break;
                }

            // Calculating from downwards, meaning for even numbers,
            // tool will be positioned, starting from the right-hand side.
            int half = NumberExtensions.Half(ToolSize);
            // The span covers the ToolSize rows from pidx - half to pidx + ToolSize - half - 1;
            // with ToolSize 4 and half 2 that is pidx - 2 to pidx + 1. If the range runs off
            // either end of the list, the tool does not fit and the result is empty.
            if ((pidx - half < 0) || (pidx + (ToolSize - half - 1) >= dt.Rows.Count)) return new int[] { };
            for (int i = -(half); i < (ToolSize - half); i++)
            {
                // In 2- and 3-dimensional locations every place in the span must share the
                // starting place's Dim1 or Dim2 respectively; one mismatch means the tool would
                // cross into another line, and the whole result is empty.
                if ((dimension == 0) ||
                    Equals(dt.Rows[pidx + i][$"Dim{dimension}"], dt.Rows[pidx][$"Dim{dimension}"]))
                {
                    nlp.Add((int)dt.Rows[pidx + i]["ID"]);
                }
                else
                {
                    return new int[] { };
                }
            }

            return nlp.ToArray();
        }

        public static DataTable PlacesForLocation(int LocationId)
        {
            // LEFT JOIN keeps empty places with null ToolNr and DuploNr, and a place holding
            // several duplos appears once per duplo.
            string qry = @"SELECT LocationPlaces.Id, LocationPlaces.LocationId, LocationPlaces.Dim1, LocationPlaces.Dim2, LocationPlaces.Dim3, LocationPlaces.Name, LocationPlaces.DefTool, " +
                @"LocationPlaces.DefDuploNr, ToolDuplos.ToolNr, ToolDuplos.DuploNr FROM LocationPlaces LEFT JOIN ToolDuplos ON LocationPlaces.Id = ToolDuplos.CurPlace " +
                $"WHERE LocationPlaces.LocationId={LocationId} " +
                "ORDER BY Dim1, Dim2, Dim3;";
            return WTDataProvider.WTDP.OpenDataTable(qry);
        }

        public static LocationPlace CreateNew(int LocationId, int srcPlaceId)
        {
            int dim = WTDataProvider.WTDP.GetScalar($"SELECT Dimensions FROM Locations WHERE LocationId = {LocationId}"
                , 0);
            // Exit above one singular place
            if (dim == 0) return null;

            // The new place starts from the source place's loaded data, then takes a new key and
            // the target location.
            LocationPlace cp = new LocationPlace(null, srcPlaceId);
            cp.FillData();
            // ID is not an autonumber here, so the key is the value from GetLastKey plus one.
            cp.ID = cp.GetLastKey() + 1;
            cp.LocationId = LocationId;

            string qry;
            // The new coordinate extends the source place's line: the highest value of the last
            // dimension among places sharing its earlier coordinates, plus one.
            switch (dim)
            {
                case 1: qry = $"SELECT MAX(Dim1) FROM LocationPlaces WHERE LocationId = {LocationId};"; break;
                case 2: qry = $"SELECT MAX(Dim2) FROM LocationPlaces WHERE LocationId = {LocationId} AND Dim1 = {cp.Dim1};"; break;
                case 3: qry = $"SELECT MAX(Dim3) FROM LocationPlaces WHERE LocationId = {LocationId} AND Dim1 = {cp.Dim1} AND Dim2 = {cp.Dim2};"; break;
                default: qry = $"SELECT MAX(Dim{dim}) FROM LocationPlaces WHERE LocationId = {LocationId};"; break;
            }
            int newDimMax = WTDataProvider.WTDP.GetScalar(qry, 0) + 1;
            // In a 2-dimensional location, a source at Dim1 = 3 whose line ends at Dim2 = 8 yields
            // a new place at Dim1 = 3, Dim2 = 9.
            switch (dim)
            {
                case 2: cp.Dim2 = newDimMax; break;
                case 3: cp.Dim3 = newDimMax; break;
                default: cp.Dim1 = newDimMax; break;
            }

            cp.DBInsert();
            return cp;
        }
        #endregion
    }
}
