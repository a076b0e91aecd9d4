/*
 * Carries one long value as a plain property that raises no change notifications.
 */
namespace GalviDex.Models
{
    public class LogisticsSetupModel : BaseModel
    {
        public long EnableControlls { get; set; }
    }
}
