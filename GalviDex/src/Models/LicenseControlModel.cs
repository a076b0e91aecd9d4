/*
 * Holds two string lists of licenses; replacing a list raises a change, but editing a list in
 * place does not.
 */
using System.Collections.Generic;

namespace GalviDex.Models
{
    public class LicenseControlModel : BaseModel
    {
        private IList<string> _licenses;
        private IList<string> _avLicenses;
        public IList<string> Licenses { get => _licenses; set => SetField(ref _licenses, value, nameof(Licenses)); }
        public IList<string> AvLicenses { get => _avLicenses; set => SetField(ref _avLicenses, value, nameof(AvLicenses)); }
    }
}
