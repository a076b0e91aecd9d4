/*
 * Overrides GetQuery with SQL selecting Nr, Name, Rem, DisableTools and DisableToolLists from
 * Machines, ordered by Name.
 */
using System.Data.Common;
using GalviDex.Base;


namespace GalviDex.Platform.WTEntities
{
    public class Machines : EntitiesList<MachineBase>
    {
        public Machines(WTDataProvider wtdp) :
            base(wtdp) { }

        protected override string GetQuery()
        {
            return "SELECT Nr, Name, Rem, DisableTools, DisableToolLists FROM Machines ORDER BY Name;";
        }
    }
}
