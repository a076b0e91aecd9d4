/*
 * Read-only entity for a LocationTypes row, whose key is the LocationType enum value stored in the
 * inherited Nr field.
 */
using System;
using GalviDex.Base;
using GalviDex.LanriNor_UI.WTViewports;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("LocationTypes", "ID", KeyName = "LocationTypeId")]
    public class LocationTypeEntity : WTReadOnlyEntity
    {
        [DBFieldLong]
        public LocationType LocationTypeId
        {
            // Nr is narrowed to int before the enum cast, and the setter widens the value back.
            get => (LocationType)(int)Nr;

            set => Nr = Convert.ToInt64(value);
        }

        private string _Name;
        [DBFieldString]
        public string Name
        {
            get => _Name;
            set => _Name = value;
        }

        public LocationTypeEntity() : base()
        {
        }

        /// <summary>
        /// The enum's numeric value becomes the row key.
        /// </summary>
        public LocationTypeEntity(LocationType locationType) : base(null, Convert.ToInt64(locationType))
        {
        }

        public override string ToString()
        {
            return string.Format("{0}({1})='{2}'", GetType().Name, LocationTypeId, Name);
        }
    }
}
