/*
 * Read-only cut-data grid whose selected value is the ValueMember property of the selected row's
 * CutData item; SaveRowSelection stores that value and RestoreRowSelection selects the matching
 * row again.
 */
using System;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;

namespace GalviDex.Platform
{
    public partial class WTCutDataGridView : WTDataGridView
    {
        public override object SelectedValue 
        {
            get
            {
                if (!IsItemSelected)
                    return null;
                // Only the first selected row counts, since MultiSelect is off.
                return Reflection.GetPropertyValue(SelectedRows[0].DataBoundItem as CutData, ValueMember);
            }
            set 
            {
                // Selects the first row whose bound CutData gives a ValueMember value equal to the
                // one assigned.
                SetCurrentCellBySelection(
                   GetFirstRow(row => Reflection.GetPropertyValue(row.DataBoundItem as CutData, ValueMember).Equals(value)));
            }
        }
        public WTCutDataGridView()
        {
            InitializeComponent();
            SetMatNorm1ColumnName();
        }
        private void SetMatNorm1ColumnName()
        {
            // Falls back to the header "StNr" when the user setting is null or empty.
            MatNorm1.HeaderText =
                string.IsNullOrEmpty( AppUserSettings.GetInstance().MaterialField1) 
                ? "StNr"
                : AppUserSettings.GetInstance().MaterialField1;
        }
    object savedSelectedValue = null;

        /// <summary>
        /// Call before the grid's rows change; RestoreRowSelection afterwards reselects the row by
        /// value.
        /// </summary>
        public void SaveRowSelection() => savedSelectedValue = SelectedValue;
        public void RestoreRowSelection() => SelectedValue = savedSelectedValue;
    }
}
