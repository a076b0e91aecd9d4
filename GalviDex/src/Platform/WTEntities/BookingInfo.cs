/*
 * Plain data holders for stock figures. BookingInfoBase carries stock, available and ordered
 * counts, BookingInfo adds the site they belong to and a sort position, and ActionInfo adds
 * ordering figures. None of them load or check data themselves.
 */
using System.Windows.Forms;

namespace GalviDex.Platform.WTEntities
{
    public class BookingInfoBase
    {
        public short Stock { get; set; }
        /// <summary>
        /// Nullable, unlike Stock, so an unknown availability can be told apart from zero.
        /// </summary>
        public short? Available { get; set; }
        public int Ordered { get; set; }

        public override string ToString()
        {
            return $"{GetType().Name}: Stock={Stock}, Available={Available}, Ordered={Ordered}";
        }
    }

    public class BookingInfo : BookingInfoBase
    {
        public int SortOrder { get; set; }

        public string SiteName { get; set; }

        public int SiteNr { get; set; }

        public override string ToString()
        {
            return $"{base.ToString()}, Site={SiteNr}/'{SiteName}', SortOrder={SortOrder}";
        }
    }

    public class ActionInfo : BookingInfoBase
    {
        public short OrderMin { get; set; }
        public short Missing { get; set; }
        public short OrderQuant { get; set; }
        public short Suggest { get; set; }
    }
}
