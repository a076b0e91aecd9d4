/*
 * Holds the state of a license entry form: the code typed, whether the last attempt succeeded, and
 * a count of illegal attempts kept next to a fixed limit of 5.
 */
namespace GalviDex.Models
{
    public class LicenseAddModel : BaseModel
    {
        /// <summary>
        /// Static, so the count is shared by every instance and outlives a single form; the change
        /// event is raised only on the instance whose setter was used.
        /// </summary>
        private static byte _illegalLicenseCount;
        private const byte _maxILic = 5;
        private bool _isSuccessful = true;
        private string _txtCode;
        public bool IsSuccessful { get => _isSuccessful; set => SetField(ref _isSuccessful, value, nameof(IsSuccessful)); }
        public byte IllegalLicenseCount { get => _illegalLicenseCount; set => SetField(ref _illegalLicenseCount, value, nameof(IllegalLicenseCount)); }
        public byte MaxILic { get { return _maxILic; } }
        public string TxtCode { get => _txtCode; set => SetField(ref _txtCode, value, nameof(TxtCode)); }
    }
}
