/*
 * Shows the shared notice box with message 302, filled with the type, size limit and targets
 * joined by " / ", and saves the checkbox choice to NoDispDBSize.
 */
using GalviDex.Base;

namespace GalviDex.Platform
{
    public class DBSizeCheckSOMessageBox : SOMessageBox
    {
        public DBSizeCheckSOMessageBox(string type, float sizeLimit, string[] migrationTargets)
          : base()
        {
            this.lblMsg.Text = string.Format(WTLang.GetMsg(302), (object)type, (object)sizeLimit, (object)string.Join(" / ", migrationTargets));
        }

        protected override void SaveNoDisplayOption(bool noDisplayAnymore)
        {
            LocalSettings.GetInstance().NoDispDBSize = noDisplayAnymore;
        }
    }
}
