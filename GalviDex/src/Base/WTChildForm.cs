/*
 * Sets up a borderless form whose client area is split between a Titlebar docked on top and a
 * WTViewContainer panel that fills the rest. The titlebar's buttons close the form, show help,
 * print, minimize, or toggle between maximized and normal. A skin colors the titlebar: the one
 * named by the class's SkinInfo attribute, or the general skin when the class has none. Subclasses
 * override InitModel and DataBinding, which OnLoad runs once outside the designer before the Load
 * handlers fire, and Print for the print button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;
using GalviDex.Shared.UIConstants;

namespace GalviDex.Base
{
    /// <summary>
    /// Borderless WTForm with the program's own Titlebar on top and the content in WTViewContainer.
    /// Its model is built (InitModel, then DataBinding) once when it loads, before the Load handlers.
    /// </summary>
    public class WTChildForm : WTForm
    {
        protected internal Titlebar Titlebar;
        protected internal WTPanel WTViewContainer;
        private Skin skin;
        private bool modelInitialized;

        public bool Resizeable { get; set; }

        public WTChildForm()
        {
            SuspendLayout();
            WTViewContainer = new WTPanel { Name = "WTViewContainer", Dock = DockStyle.Fill };
            Titlebar = new Titlebar { Name = "Titlebar", Dock = DockStyle.Top };
            Controls.Add(WTViewContainer);
            // Titlebar is added after the fill panel, so it gets the higher index, which WinForms
            // docks first; in the reverse order the fill panel would cover the title strip.
            Controls.Add(Titlebar);
            Titlebar.CloseClicked += (s, e) => Close();
            Titlebar.HelpClicked += (s, e) => ShowHelp();
            Titlebar.PrintClicked += (s, e) => Print();
            Titlebar.MinimizeClicked += (s, e) => WindowState = FormWindowState.Minimized;
            Titlebar.MaximizeClicked += (s, e) => WindowState = WindowState == FormWindowState.Maximized ? FormWindowState.Normal : FormWindowState.Maximized;
            Activated += (s, e) => Titlebar.Active = true;
            Deactivate += (s, e) => Titlebar.Active = false;
            ResumeLayout(false);
            // This must come after the Titlebar is created, because the Skin setter writes the
            // header colors into it.
            Skin = Skin.GetSkin(GetSingleCustomAttribute<SkinInfo>()?.SkinId ?? SkinIds.General);
        }

        public override string Text
        {
            get { return base.Text; }
            // Titlebar is still null while the base constructors run, so text set there reaches
            // only the form.
            set { base.Text = value; if (Titlebar != null) Titlebar.Text = value; }
        }

        public Skin Skin
        {
            get { return skin; }
            set
            {
                skin = value;
                Titlebar.ActiveForeColor = skin.ActiveHeaderForeColor;
                Titlebar.InactiveForeColor = skin.InactiveHeaderForeColor;
                Titlebar.ActiveBackColor = skin.ActiveHeaderBackColor;
                Titlebar.InactiveBackColor = skin.InactiveHeaderBackColor;
                Titlebar.Active = Titlebar.Active;
            }
        }

        /// <summary>Where the form's reports lie in the report tree.</summary>
        protected virtual string ReportTreeLocation => null;

        /// <summary>Runs when the Titlebar's print button is pressed.</summary>
        protected virtual void Print()
        {
        }

        protected virtual void InitModel()
        {
            DataBinding();
        }

        protected virtual void DataBinding()
        {
        }

        protected override void OnLoad(EventArgs e)
        {
            // The flag keeps the model from being built again if OnLoad runs a second time, and
            // running it before base.OnLoad means Load handlers already see the bound model.
            if (!IsDesignMode && !modelInitialized)
            {
                modelInitialized = true;
                InitModel();
            }
            base.OnLoad(e);
        }
    }
}
