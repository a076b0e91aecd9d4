/*
 * Shows a list of job add-ons in a data-bound grid and reports which one is current.
 * LoadJobCutAddOn stores the data provider and wraps the given list in a BindingList that becomes
 * the DataSource. The constructor hooks data-source and selection changes so that both raise
 * CurrentItemChanged with the selected add-on. That value is null when the selected entity is not
 * a NettoCalcJobAddOn.
 */
using System;
using System.ComponentModel;

using GalviDex.Base;
using GalviDex.Base.UI.Controls;
using GalviDex.Platform.WTEntities;


namespace GalviDex.Platform.Controls.WTProcess {
    public class NettoCalcJobAddonGridView: WTDataBoundDataGridView {

        public event EventHandler<ValueEventArgs<NettoCalcJobAddOn>> CurrentItemChanged;
        private void OnCurrentItemChanged(NettoCalcJobAddOn jobAddOn) {
            CurrentItemChanged?.Invoke(this, new ValueEventArgs<NettoCalcJobAddOn>(jobAddOn));
        }

        WTDataProvider WTDP { get; set; }

        public NettoCalcJobAddOn SelectedJobAddOn => SelectedWTDataBoundEntity as NettoCalcJobAddOn;
        public int? SelectedJobAddOnNr => SelectedJobAddOn?.NrAsInt;

        public BindingList<NettoCalcJobAddOn> DataSourceAsList => DataSource as BindingList<NettoCalcJobAddOn>;

        public NettoCalcJobAddonGridView(): base() {
            
            ColumnHeadersVisible = true;

            // Listening here as well as to selection changes means each new load also reports the
            // current item, without the user clicking a row.
            DataSourceChanged += (_, args) => OnCurrentItemChanged(SelectedJobAddOn);
            SelectedRowIndexChanged += (_, args) => OnCurrentItemChanged(SelectedJobAddOn);
        }
        public virtual void LoadJobCutAddOn(WTDataProvider wtdp, NettoCalcJobAddOnList list) {

            WTDP = wtdp;
            // Setting DataSource raises DataSourceChanged, so each load ends with a
            // CurrentItemChanged notification.
            DataSource = new BindingList<NettoCalcJobAddOn>(list);

        }
    }
}
