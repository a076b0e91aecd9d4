/*
 * Greys out controls by setting their fore colour to light grey and removing them from the tab
 * order, and later undims them. The first time a control is dimmed, its original colours are
 * recorded in savedControlStates. Later dims reuse that record, so undimming always goes back to
 * the colours from before the first dim. Restoring applies only the recorded fore colour.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Forms

{
    public class DimmingManager
    {
        /// <summary>
        /// Each call returns a new manager with its own empty set of saved states.
        /// </summary>
        public static DimmingManager GetDimmingManager() { return new DimmingManager(); }
        private readonly Dictionary<Control, ControlState> savedControlStates = new Dictionary<Control, ControlState>();

        public void DimControls(IEnumerable<Control> controls, bool undimControls = true) 
        {
            // By default, controls dimmed earlier are undimmed before the new set is dimmed.
            if (undimControls) UndimControls();
            foreach (var ctrl in controls) 
            {
                ChangeDimming(ctrl,true);
            }
        }

        public void UndimControls(IEnumerable<Control> controls = null)
        {
            // With no list, every saved control is restored and the saved states are then cleared.
            // With a list, only those controls are restored and their states stay recorded.
            foreach (var ctrl in controls ?? savedControlStates.Keys)
                ChangeDimming(ctrl,false);
            if (controls == null) savedControlStates.Clear();
        }

        private void ChangeDimming(Control ctrl, bool dim) 
        {
            if (dim) SaveControlState(ctrl).Dimmed.ApplyTo(ref ctrl);
            else RestoreControlState(ctrl);
            // Dimmed controls leave the tab order. Undimming sets TabStop true, even on a control
            // that was never saved.
            ctrl.TabStop = !dim;
        }

        private ControlState SaveControlState(Control ctrl) 
        {
            if (!savedControlStates.ContainsKey(ctrl)) savedControlStates[ctrl] = new ControlState(ctrl);
            return savedControlStates[ctrl];
        }

        private void RestoreControlState(Control ctrl)
        {
            // A control that was never saved keeps its current colours.
            if (savedControlStates.TryGetValue(ctrl, out var savedState)) savedState.ApplyTo(ref ctrl);
        }

        public override string ToString()
        {
            return $"{GetType().Name}: {string.Join(",", savedControlStates.Keys.Select(cs=>cs.Name))}";
        }

        private class ControlState
        {
            private readonly Color ForeColor;
            private readonly Color BackColor;

            internal ControlState Dimmed => GetLighten;

            private ControlState(Color foreColor, Color backColor)
            {
                ForeColor = foreColor;
                BackColor = backColor;
            }

            internal ControlState(Control ctrl) : this(ctrl.ForeColor, ctrl.BackColor) { }

            internal void ApplyTo(ref Control ctrl) 
            {
                // Only the fore colour is written back. BackColor is recorded but not applied
                // here.
                ctrl.ForeColor = this.ForeColor;
            }

            /// <summary>
            /// Dimmed keeps the stored back colour and sets the fore colour to RGB 204, 204, 204.
            /// </summary>
            private ControlState GetLighten => new ControlState(Color.FromArgb(204, 204, 204), this.BackColor);
        }
        
    }
}
