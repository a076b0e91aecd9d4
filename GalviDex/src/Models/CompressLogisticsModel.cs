/*
 * Carries a date range and a movements text as plain properties that raise no change
 * notifications.
 */
using System;

namespace GalviDex.Models
{
    public class CompressLogisticsModel : BaseModel
    {
        public DateTime Start { get; set; }
        public DateTime End { get; set; }
        public string MovementsText { get; set; }
    }
}
