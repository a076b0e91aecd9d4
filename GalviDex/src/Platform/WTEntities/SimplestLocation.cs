/*
 * Maps a row of the Locations table to a bindable object with its type, machine, parent location
 * and places, and answers questions about the location by querying the database. Property setters
 * raise change notifications, and setting the type also builds a LocationTypeEntity so the type
 * name is at hand. The checks for free space, use in jobs or other locations, and duplos all use
 * the current LocationId. CreateNew sets the parent, a unique name and the type before it inserts
 * the row.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using GalviDex.Base;
using GalviDex.Platform.WTBLs;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("Locations", "ID", KeyName = "LocationId")]
    public class SimplestLocation : WTEntity
    {
        [DBFieldLong(Autonumber = true)]
        public long LocationId
        {
            // LocationId is the base Nr under another name, and setting it raises a notification
            // only for LocationId.
            get => Nr;
            set
            {
                Nr = value;
                OnPropertyChanged(nameof(LocationId));
            }
        }

        private string _Name;

        [DBFieldString(DefaultValue = " ")]
        public string Name
        {
            get => _Name;
            set => this.SetField(ref _Name, value);
        }

        public int LocationTypeIdAsInt => (int)_LocationTypeId;

        private LocationType _LocationTypeId;

        [DBFieldLong(DefaultValue = LocationType.Group)]
        public LocationType LocationTypeId
        {
            get => _LocationTypeId;
            // Each assignment replaces the cached LocationTypeEntity and fills it, so
            // LocationTypeName follows the new type.
            set
            {
                _LocationTypeId = value;
                locationType = new LocationTypeEntity(_LocationTypeId);
                locationType.FillData(true);
                OnPropertyChanged(nameof(LocationTypeId));
            }
        }

        private LocationTypeEntity locationType;

        public string LocationTypeName => locationType?.Name ?? String.Empty;

        private int? _MachineType;

        [DBFieldNullableLong]
        public int? MachineType
        {
            get => _MachineType;
            set => this.SetField(ref _MachineType, value);
        }

        private Machine _MachineTypeEntity;

        public Machine MachineTypeEntity => GetReferencedEntity(MachineType, ref _MachineTypeEntity);


        private int? _UpLocationId;

        [DBFieldNullableLong]
        public int? UpLocationId
        {
            get => _UpLocationId;
            set => this.SetField(ref _UpLocationId, value);
        }

        private LocationBase _UpLocation;

        public LocationBase UpLocation => GetReferencedEntity(UpLocationId, ref _UpLocation);

        /// <summary>
        /// A root location is one whose UpLocationId equals its own id, and a null UpLocationId
        /// never matches.
        /// </summary>
        public bool IsRoot => LocationId == UpLocationId;

        readonly ForeignEntitiesList<LocationPlace> _LocationPlaces = new ForeignEntitiesList<LocationPlace>(null, 0, "LocationId");

        public ForeignEntitiesList<LocationPlace> LocationPlaces => (ForeignEntitiesList<LocationPlace>)_LocationPlaces.LoadIfParentChanged((int)LocationId);
        public SimplestLocation() : base()
        {
        }

        public SimplestLocation(WTDataProvider _wtdp = null, long locationId = 0) : base(_wtdp, locationId)
        {
        }

        /// <summary>
        /// Names starting with the template are read once into a view sorted by Name, which Find
        /// needs, and then the candidates are tried in turn. For example, with 'New Location' and
        /// 'New Location (1)' taken, the loop tries the template, then (1), then returns 'New
        /// Location (2)'.
        /// </summary>
        public static string GetUniqueName(string nameTemplate)
        {
            string query = "SELECT LocationId, Name FROM Locations WHERE Name LIKE @Name ORDER BY Name;";
            var dv = WTDataProvider.GetDefaultInstance().OpenDataTable(query, new string[] { "@Name" }, new object[] { nameTemplate + "%" }).AsDataView();
            dv.Sort = "Name";

            var postfixNr = 0;
            var result = nameTemplate;
            bool found;
            do
            {
                if (postfixNr > 0)
                    result = $"{nameTemplate} ({postfixNr})";
                found = dv.Find(result) > -1;
                postfixNr++;
            } while (found);

            return result;
        }

        public override string ToString()
        {
            return string.Format("{0} instance: LocationId={1}, Name={2}, MachineType='{3}'", GetType().Name, LocationId, Name, MachineType);
        }

        public bool HasSpaceLeft(int ToolSize)
        {
            // A tool crib counts as having room for any tool, and no query is run for it.
            if (LocationTypeId == LocationType.ToolCrib)
                return true;

            var dt = WTDP.OpenDataTable(WTDP.GetQuery.S_HasSpaceLeft(), new string[] { "@LocationId" }, new[] { (object)LocationId });
            int reservedPlaces = WTDataProvider.GetFieldValue<int>(dt.Rows[0], "RealPlaces");
            int totalToolSizeInLocations = WTDataProvider.GetFieldValue<int>(dt.Rows[0], "TotalToolSize");

            // A size of 0 counts as 1 place. With 10 places and 8 already used, a tool of size 3
            // gives 10 >= 11, which is false, and size 0 gives 10 >= 9, which is true.
            return reservedPlaces >= totalToolSizeInLocations + (ToolSize == 0 ? 1 : ToolSize);
        }

        static WTDataProvider wtdp => WTDataProvider.WTDP;

        /// <summary>
        /// TOP 2 limits the read to two rows, so this is true when the table holds zero locations
        /// or one.
        /// </summary>
        protected static bool LessThanTwoLocationsLeft => wtdp.OpenDataTable(@"SELECT TOP 2 LocationId FROM Locations;").Rows.Count < 2;

        public bool LocationIsUsedInJob()
            => WTDP.ScalarExists($"SELECT TOP 1 LocationId FROM Locations INNER JOIN Jobs ON Locations.LocationId = Jobs.MLocationId WHERE LocationId = {LocationId}");

        public bool LocationIsUsedInOtherLocations()
        {
            // The query returns the location only when no place, no child through UpLocationId, no
            // StorageLocationId and no ToolCribId refers to it. The negated result is therefore
            // true when some reference exists, or when no row has this id.
            return !wtdp.ScalarExists("SELECT Locations.LocationId FROM Locations AS Locations_3 RIGHT JOIN (Locations AS Locations_2 RIGHT JOIN (Locations AS Locations_1 RIGHT JOIN (Locations "
                + "LEFT JOIN LocationPlaces ON Locations.LocationId = LocationPlaces.LocationId) ON Locations_1.UpLocationId = Locations.LocationId) ON Locations_2.StorageLocationId = Locations.LocationId) ON Locations_3.ToolCribId = Locations.LocationId "
                + $"WHERE (Locations.LocationId={LocationId}) AND (LocationPlaces.LocationId Is Null) AND (Locations_1.LocationId Is Null) AND (Locations_2.LocationId Is Null) AND (Locations_3.LocationId Is Null); ");
        }

        public bool CurLocationHasDuplos()
            => wtdp.ScalarExists("SELECT TOP 1 Locations.LocationId FROM Locations INNER JOIN ToolDuplos ON ToolDuplos.CurLoc = Locations.LocationId "
            + $"WHERE Locations.LocationId={LocationId};");

        public bool PrevLocationHasDuplos()
            => wtdp.ScalarExists("SELECT TOP 1 Locations.LocationId FROM Locations INNER JOIN ToolDuplos ON ToolDuplos.PrevLoc = Locations.LocationId "
            + $"WHERE Locations.LocationId={LocationId};");

        public void ResetPrevLocationForDuplos()
        {
            // Clears PrevLoc on every duplo that points to this location, so PrevLocationHasDuplos
            // is false afterwards.
            wtdp.ExecuteNonQuery($"UPDATE ToolDuplos SET PrevLoc = NULL WHERE ToolDuplos.PrevLoc = {LocationId}");
        }

        public void SetUpLocation(long upLocationId)
        {
            // Writes straight to the table, and the UpLocationId property of this object keeps its
            // old value.
            WTDP.ExecuteNonQuery($"UPDATE Locations SET UpLocationId = {upLocationId} WHERE LocationId = {LocationId};");
        }

        /// <summary>
        /// Group, Machine and ToolCrib may sit only under a Group, and Stock may sit under a Group
        /// or a ToolCrib. Any other type, or any other parent type, gives false.
        /// </summary>
        public bool IsPossibleChildFor(LocationType upLocType)
            => (LocationTypeId.IsOneOf(LocationType.Group, LocationType.Machine, LocationType.ToolCrib) && upLocType == LocationType.Group)
            || (LocationTypeId == LocationType.Stock && upLocType.IsOneOf(LocationType.Group, LocationType.ToolCrib));

        public static SimplestLocation CreateNew(int ParentLocation, LocationType newType, SimplestLocation locationInstance = null)
        {
            // When an instance is passed in, that same object is filled, inserted and returned.
            var location = locationInstance ?? new SimplestLocation();
            location.UpLocationId = ParentLocation;
            location.Name = GetUniqueName(LanriNorApp.WTLangPCS.GetCaptionSafe("FrmLocations", "NewLocation", "New Location"));
            // The parent, name and type are all set before DBInsert, so the new row is written
            // with them.
            location.LocationTypeId = newType;
            location.DBInsert();

            return location;
        }
    }
}
