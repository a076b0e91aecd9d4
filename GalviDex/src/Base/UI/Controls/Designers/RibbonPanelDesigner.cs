/*
 * Design-time designer for RibbonPanel that turns the panel's inner ControlsContainer into the
 * region where child controls are edited and dropped. Initialize must run first, because it caches
 * the designer host that CreateToolCore and InternalControlDesigner use to look up the container's
 * own designer. Toolbox drops are sent on to that designer, and AssociatedComponents lists the
 * container's children so the designer handles them together with the panel.
 */
namespace GalviDex.Base.UI.Controls.Designers
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Windows.Forms.Design;
    using System.Windows.Forms;
    using GalviDex.Base.UI.Controls;

    public class RibbonPanelDesigner : ParentControlDesigner
    {
        private IDesignerHost _host = null;

        public RibbonPanel UserControl
        {
            get { return Control as RibbonPanel; }
        }

        public override void Initialize(IComponent component)
        {
            base.Initialize(component);
            this._host = GetService(typeof(IDesignerHost)) as IDesignerHost;
            if (this.UserControl != null)
            {
                // The container becomes designable under the name "ControlsContainer", and its
                // design-time Locked property is set to true so the container can't be moved or
                // resized on the surface. The lookup is skipped when the property isn't present.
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

            // The tool is created through the container's designer, so the new control lands
            // inside the container. The location and size arguments are not passed on, and
            // returning null means this designer adds no component itself.
            ParentControlDesigner.InvokeCreateTool(panelDesigner, tool);
            return null;
        }
        public override int NumberOfInternalControlDesigners()
        {
            // Exactly one internal designer exists: the container's, reached through index 0.
            return 1;
        }

        public override ControlDesigner InternalControlDesigner(int internalControlIndex)
        {
            if (internalControlIndex == 0)
            {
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
                    List<Control> components = new List<Control>(this.UserControl.ControlsContainer.Controls.Count);
                    for (int i = 0; i < this.UserControl.ControlsContainer.Controls.Count; i++)
                    {
                        components.Add(this.UserControl.ControlsContainer.Controls[i]);
                    }

                    return components;
                }
                else
                {
                    // Without a panel or a container there are no children to report, so an empty
                    // array is returned instead of null.
                    return new Control[0];
                }
            }
        }
    }
}
