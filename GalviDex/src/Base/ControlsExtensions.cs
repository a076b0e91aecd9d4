/*
 * Extension helpers for controls. They find the hosting form, check and refresh data bindings, and
 * lock or unlock a control in a way that suits its type.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using GalviDex.Shared;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base
{
    public static class ControlsExtensions
    {
        /// <summary>
        /// Walks up the Parent chain; returns null for a null control or one that is not inside a
        /// Form.
        /// </summary>
        public static Form GetParentForm(this Control ctrl)
        {
            if (ctrl is Form)
                return (Form)ctrl;
            if (ctrl == null)
                return null;

            var parent = ctrl.Parent;
            if (parent == null)
                return null;
            return GetParentForm(parent);
        }

        public static bool IsBound(this Control ctrl)
        {
            return ctrl.DataBindings.Count > 0;
        }

        public static void RefreshBoundValue(this Control ctrl)
        {
            // Re-reads only the first binding; any other bindings keep their current values.
            if (IsBound(ctrl))
                ctrl.DataBindings[0].ReadValue();
        }

        public static IEnumerable<Control> GetControls(this BindingFormat[] bfs)
        {
            // Deferred projection; the controls are read when the result is enumerated.
            return bfs.Select(bf => bf.Ctrl);
        }
        
        public static void Lock(this Control ctrl, bool locked = true)
        {
            SetLocked(ref ctrl, locked);
        }

        public static void Unlock(this Control ctrl)
        {
            SetLocked(ref ctrl, false);
        }

        private static void SetLocked(ref Control ctrl, bool locked)
        {
            // Text boxes become read-only, WTComboBox becomes both read-only and disabled, link
            // labels stay untouched, and all other controls are disabled.
            if (ctrl is TextBox)
                ((TextBox)ctrl).ReadOnly = locked;
            else if (ctrl is WTComboBox)
            {
                ((WTComboBox)ctrl).ReadOnly = locked;
                ((WTComboBox)ctrl).Enabled = !locked;
            }
            else if (ctrl is LinkLabel)
            {
                ; // Do not switch this guy off (see Serial Comms form)
            }
            else if (ctrl is AxWTComp)
            {
                ((AxWTComp)ctrl).Enabled = !locked;
            }
            else
                ctrl.Enabled = !locked;
        }


        /// <summary>
        /// Pulls the control to be visible w/ no idea which form we're operating within
        /// </summary>
        /// <param name="ctrl">thyself</param>
        public static void ShowAndBringToFront(this Control ctrl)
        {
            // Shows the control before raising it, so it ends up visible and on top of its
            // siblings.
            ctrl.Show();
            ctrl.BringToFront();
        }
    }
}
