/*
 * A grid text cell that stores a folder path as a string, is edited with a FolderSelector, and
 * flags a folder that does not exist with error text when the cell is left.
 */
using System.Windows.Forms;
using System.IO;

namespace GalviDex.Base.UI.Controls
{
    public class FolderCell : DataGridViewTextBoxCell
    {
        public FolderCell()
        {
            Value = "";
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // EditType makes the grid create a FolderSelector for this cast, and a null Value
            // is passed on as an empty string.
            var ctrl = DataGridView.EditingControl as FolderSelector;
            ctrl.Value = (Value ?? "").ToString();
        }

        public override System.Type EditType
        {
            get
            {
                return typeof(FolderSelector);
            }
        }

        public override System.Type ValueType
        {
            get
            {
                return typeof(string);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                // New rows start with an empty string rather than null, matching the constructor.
                return "";
            }
        }

        protected override void OnLeave(int rowIndex, bool throughMouseClick)
        {
            DataGridViewCell cell = this.DataGridView.CurrentCell;
            // Null or empty counts as valid and clears the error. Only a non-empty path to a
            // missing directory sets it. The check reads the grid's current cell rather than this
            // instance.
            if (cell.Value != null && cell.Value.ToString() != string.Empty && Directory.Exists(cell.Value.ToString()) == false)
                cell.ErrorText = "This folder does not exist. Choose one by clicking on the folder button.";
            else
                cell.ErrorText = string.Empty;

            base.OnLeave(rowIndex, throughMouseClick);
        }
    }
}
