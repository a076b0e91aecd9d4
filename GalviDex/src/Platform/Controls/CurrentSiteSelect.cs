/*
 * Shows the sites from the Sites table as a number-and-name list and reports the confirmed site
 * number through SiteChanged. The constructor stores the starting number and caption, Load fills
 * the list and preselects that number, and OK or a double-click raises SiteChanged only when the
 * selection differs from the stored number, then closes the dialog in every case.
 */
using System;
using GalviDex.Base;

namespace GalviDex.Platform.Controls
{
    public partial class CurrentSiteSelect : WTForm
    {
        const string LabelCaption = "LanriNor works in multi-site environment.\n\nPlease select currently used site.";

        public event EventHandler<ValueEventArgs<int>> SiteChanged;

        /// <summary>
        /// Holds the starting site number and then the last number reported; the selection is
        /// compared against it to decide whether to raise SiteChanged.
        /// </summary>
        int siteNr;

        void OnSiteChanged(ValueEventArgs<int> eventArgs)
        {
            SiteChanged?.Invoke(this, eventArgs);
        }

        /// <summary>
        /// A null wtdp keeps whatever data provider the base form already holds.
        /// </summary>
        public CurrentSiteSelect(WTDataProvider wtdp = null, int initialSiteNr = 0, string labelCaption = null)
        {
            InitializeComponent();
            if (wtdp != null)
                WTDP = wtdp;

            this.siteNr = initialSiteNr;
            lblCaption.Text = labelCaption ?? LabelCaption;
            Load += CurrentSiteSelect_Load;
        }

        private void CurrentSiteSelect_Load(object sender, EventArgs e)
        {
            LoadData();
        }

        void LoadData()
        {
            // Rows come ordered by Nr, and Nr serves as both the display and the value member.
            lstSites.DataSource = WTDP.OpenDataTable(
                "SELECT Nr, Name FROM Sites ORDER BY Nr;");
            lstSites.SelectedValue = siteNr;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // With nothing selected the dialog closes without an event. With 3 stored and 5
            // selected, siteNr becomes 5 and SiteChanged carries 5; with 3 selected, no event is
            // raised.
            if (lstSites.SelectedValue != null)
                if (siteNr != (int)lstSites.SelectedValue)
                {
                    siteNr = (int)lstSites.SelectedValue;
                    OnSiteChanged(new ValueEventArgs<int>(siteNr));
                }

            Close();
        }

        private void lstSites_DoubleClick(object sender, EventArgs e)
        {
            // A double-click confirms exactly as OK does.
            btnOk_Click(sender, e);
        }
    }
}
