/*
 * Reports compression progress on a fixed 100-step scale, so the stored percentage also serves as
 * the step position, and counts logistics action records through a throwaway entity.
 */
using GalviDex.Platform.WTEntities;

// ReSharper disable once CheckNamespace
namespace GalviDex.Platform.Business.BusinessFacade
{
    public partial class LogisticsSetupFacade
    {
        /// <inheritdoc />
        public long GetCompressLogisticsProgressStepCount()
        {
            return 100;
        }

        /// <inheritdoc />
        public long GetCompressLogisticsProgress()
        {
            return _currentLogisticsCompressionPercentage;
        }

        /// <inheritdoc />
        public long GetLogisticsRecordCount()
        {
            return new ActionBase(WTDP, 0).RecordCount();
        }
    }
}
