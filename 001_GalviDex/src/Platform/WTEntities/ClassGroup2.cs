using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("ClassGroups2", "ID", KeyName = "Nr")]
    public class ClassGroup2 : ClassBase
    {
        #region ClassBase Members
        public override DataTable GetPossibleParents()
        {
            return null;
        }
        #endregion
        public ClassGroup2(){ }
    }
}
