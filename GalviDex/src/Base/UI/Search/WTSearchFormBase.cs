/*
 * Base for search forms: holds the events that report the selected value and decides how the form
 * goes away. Quit hides the form when HideOnQuit is set and closes it otherwise. Hidden is raised
 * when the form turns invisible and also when it closes. SelectedValue is null here; subclasses
 * supply the real value that DataChanged and Cancelled carry.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using GalviDex.Shared;

namespace GalviDex.Base.UI.Search
{
    public class WTSearchFormBase : WTChildForm
    {
        private IContainer components = null;

        public bool HideOnQuit { get; set; }

        public event EventHandler<SearchValueEventArgs<object>> DataChanged;
        protected void OnDataChanged(SearchValueEventArgs<object> e)
        {
            DataChanged?.Invoke(this, e);
        }

        public virtual WTSearchFormBase RemoveSubscribers()
        {
            DataChanged = null;
            Cancelled = null;
            return this;
        }

        /// <summary>
        /// Subclasses override this; every event argument built in this class reads it.
        /// </summary>
        protected virtual object SelectedValue => null;

        #region Properties
        
        protected static readonly TempSettings gTS = TempSettings.GetInstance();
        protected static readonly AppUserSelections AppUserSel = AppUserSelections.GetInstance();

        #endregion

        protected WTSearchFormBase() : base()
        {
            InitializeComponent();
            // Listeners of Hidden are told both when Quit only hides the form and when it is
            // really closed.
            VisibleChanged += delegate {
                if (!Visible) OnHidden(null);
            };
            Closed += delegate {
                OnHidden(null);
            };
        }

        public event EventHandler Hidden;
        private void OnHidden(EventArgs e)
        {
            Hidden?.Invoke(this, e);
        }

        /// <summary>
        /// The result is set before listeners run, so they can read it inside the event.
        /// </summary>
        protected virtual void ChangeData()
        {
            DialogResult = DialogResult.OK;

            OnDataChanged(new SearchValueEventArgs<object>(SelectedValue));
        }

        /// <summary>
        /// Data is reported before Quit, so handlers run while the form is still open and its
        /// selection is still available.
        /// </summary>
        protected virtual void btnOK_ClickedProc()
        {
            ChangeData();

            Quit();
        }

        /// <summary>
        /// Only raises the event; setting DialogResult and quitting are left to the caller.
        /// </summary>
        protected void Cancel()
        {
            OnCancelled(new SearchValueEventArgs<object>(SelectedValue));
        }

        public event EventHandler<SearchValueEventArgs<object>> Cancelled;
        private void OnCancelled(SearchValueEventArgs<object> e)
        {
            Cancelled?.Invoke(this, e);
        }

        protected void Quit()        
        {
            if (HideOnQuit) 
                Hide();
            else
                Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SuspendLayout();
            // 
            // Titlebar
            // 
            Titlebar.Help = true;
            Titlebar.Location = new System.Drawing.Point(1, 1);
            Titlebar.Size = new System.Drawing.Size(282, 24);
            // 
            // WTViewContainer
            // 
            WTViewContainer.Location = new System.Drawing.Point(1, 25);
            WTViewContainer.Padding = new Padding(1);
            WTViewContainer.Size = new System.Drawing.Size(282, 236);
            // 
            // WTSearchFormBase
            // 
            this.ClientSize = new System.Drawing.Size(268, 223);
            this.Name = "WTSearchFormBase";
            this.Padding = new Padding(1, 1, 1, 1);
            this.Tag = "/T";
            ResumeLayout(false);
        }
    }
}
