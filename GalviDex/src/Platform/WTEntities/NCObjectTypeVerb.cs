/*
 * Maps rows of NCObjectTypeVerbs, each linking an object type number to a verb number with a
 * parameter string, and finds the row for a given pair. The lookup reads only Nr, builds the
 * entity with it, lets FillData load the other columns and returns null when no row matches.
 */
using System.Data.Common;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("NCObjectTypeVerbs", "ID", KeyName = "Nr")]
    public class NCObjectTypeVerb : WTEntity
    {
        [DBFieldInt]
        public int NCObjectTypeNr { get; set; }
        [DBFieldInt]
        public int NCObjectVerbNr { get; set; }
        [DBFieldString]
        public string Parameter { get; set; }

        public NCObjectTypeVerb()
            : base(null, 0L)
        {
        }

        public NCObjectTypeVerb(WTDataProvider _wtdp, int otvID)
            : base(_wtdp, 0L)
        {
            // The base receives key 0; Nr is set here from otvID.
            Nr = otvID;
        }

        public static NCObjectTypeVerb GetOTVByObjectTypeAndVerb(WTDataProvider wtdp, int NCObjectTypeNr, int NCObjectVerbNr)
        {
            // The numbers are formatted into the SQL, e.g. (3, 7) gives WHERE NCObjectTypeNr=3 AND
            // NCObjectVerbNr=7.
            string query = string.Format("SELECT Nr FROM NCObjectTypeVerbs WHERE NCObjectTypeNr={0} AND NCObjectVerbNr={1}", NCObjectTypeNr, NCObjectVerbNr);
            using (WTDataSet dataset = wtdp.OpenDataset(query))
            {
                if (dataset.IsEmpty())
                    return null;
                NCObjectTypeVerb otv = new NCObjectTypeVerb(wtdp, dataset.GetFieldValue<int>("Nr"));
                otv.FillData(true);
                return otv;
            }
        }
    }
}
