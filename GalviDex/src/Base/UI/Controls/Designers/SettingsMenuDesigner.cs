/*
 * Design-time designer for SettingsMenu with the same pattern as the ribbon panel's designer: the
 * menu's inner ControlsContainer becomes the editable drop area. Initialize caches the designer
 * host, which later calls need in order to find the container's designer. Toolbox items dropped on
 * the menu are sent on to that container. The container's child controls are reported as
 * components associated with the menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls.Designers
{
    public class SettingsMenuDesigner : ParentControlDesigner
    {
        private IDesignerHost _host = null;

        public SettingsMenu UserControl
        {
            get { return Control as SettingsMenu; }
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            this._host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (this.UserControl != null)
            {
                // Design mode is enabled for the container so its children can be selected and
                // edited. The container is then locked, when it has a Locked property, so it stays
                // fixed inside the menu.
                this.EnableDesignMode(this.UserControl.ControlsContainer, "ControlsContainer");
                PropertyDescriptor ctlPD =
                  TypeDescriptor.GetProperties(this.UserControl.ControlsContainer)["Locked"];
                if (ctlPD != null)
                {
                    ctlPD.SetValue(this.UserControl.ControlsContainer, true);
                }
            }
        }

        protected override IComponent[] CreateToolCore(ToolboxItem tool,
          int x, int y, int width, int height, bool hasLocation, bool hasSize)
        {
            ParentControlDesigner panelDesigner =
              this._host.GetDesigner(this.UserControl.ControlsContainer) as ParentControlDesigner;

            // Creation is delegated to the container's designer, so a dropped control becomes a
            // child of the container and not of the menu. Null tells the caller that nothing was
            // created here.
            ParentControlDesigner.InvokeCreateTool(panelDesigner, tool);
            return null;
        }
        public override int NumberOfInternalControlDesigners()
        {
            return 1;
        }

        public override ControlDesigner InternalControlDesigner(int internalControlIndex)
        {
            if (internalControlIndex == 0)
            {
                // Any index other than 0 yields null, because only the container has an internal
                // designer.
                return this._host.GetDesigner(this.UserControl.ControlsContainer) as ControlDesigner;
            }
            else
            {
                return null;
            }
        }

        public override ICollection AssociatedComponents
        {
            get
            {
                if (this.UserControl != null && this.UserControl.ControlsContainer != null)
                {
                    // The children are copied into a new list in their current order, so the list
                    // is a snapshot and not the live collection.
                    List<Control> components = new List<Control>(this.UserControl.ControlsContainer.Controls.Count);
                    for (int i = 0; i < this.UserControl.ControlsContainer.Controls.Count; i++)
                    {
                        components.Add(this.UserControl.ControlsContainer.Controls[i]);
                    }

                    return components;
                }
                else
                {
                    return new Control[0];
                }
            }
        }
    }
}
