/*
 * A check box shown as a toggle button whose background switches between BackColorChecked and
 * BackColorUnChecked.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    public class SwitchCheckBox : CheckBox
    {
        public Color BackColorUnChecked { get; set; } = SystemColors.ControlLight;
        public Color BackColorChecked { get; set; } = SystemColors.Highlight;

        public SwitchCheckBox()
        {
            Appearance = Appearance.Button;
            CheckedChanged += (object sender, EventArgs args) =>
            {
                BackColor = Checked ? BackColorChecked : BackColorUnChecked;
            };
        }

        /// <summary>
        /// Toggles Checked without calling the base, so the Click event is not raised. The colour
        /// is set here and again by the CheckedChanged handler.
        /// </summary>
        protected override void OnClick(EventArgs e)
        {
            Checked = !Checked;
            BackColor = Checked ? BackColorChecked : BackColorUnChecked;
        }
    }
}
