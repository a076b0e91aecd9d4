/*
 * Holds a role name and normalizes it on every write: spaces become underscores and letters become
 * lower case.
 */
using System;

namespace GalviDex.Models {
    public class RolesAddModel : BaseModel {
        private string _name;

        public string Name {
            get => _name;
            // Example: "Shop Admin" is stored as "shop_admin". A null value throws
            // NullReferenceException before SetField runs, and ToLower follows the current
            // culture.
            set => SetField(ref _name, value.Replace(" ", "_").ToLower());
        }
    }
}
