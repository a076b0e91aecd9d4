/*
 * Edits revision tracking settings: which entity kinds are tracked and whether ISO or FDA mode
 * applies. InitModel fetches an UpdateRCSettingsModel from the settings service, and DataBinding
 * binds five of its properties by name to the check boxes and radio buttons. Each check box or
 * radio change writes the control state into the model, then replaces the model with the service's
 * Refresh result. Apply sends the current model to the service; OK applies and closes.
 */
using System;
using System.Windows.Forms;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Shared.UIConstants;

namespace GalviDex.Platform
{
    using Base;

    [WTLanguageInfo("RCTool")]
    [SkinInfo(SkinIds.General)]
    public sealed partial class RCSettingsForm : WTChildForm
    {
        private readonly IRCSettingsService _rcSettingsService;
        /// <summary>
        /// Reassigned to the service's Refresh result after every change, so later edits and Apply
        /// act on the refreshed instance.
        /// </summary>
        private UpdateRCSettingsModel _model;

        public RCSettingsForm(IRCSettingsService rcSettingsService)
        {
            _rcSettingsService = rcSettingsService;
            InitializeComponent();
        }

        protected override void InitModel()
        {
            _model = _rcSettingsService.GetModel<UpdateRCSettingsModel>();
            base.InitModel();
        }

        protected override void DataBinding()
        {
            // Each string names a model property bound to the control beside it.
            BindingFormats = new[]
            {
                new BindingFormat( "CheckParts", chk_Parts),
                new BindingFormat( "CheckTools", chk_Tools),
                new BindingFormat( "CheckToollists", chk_Toollists),
                new BindingFormat( "IsModeISO", rbt_ISOMode),
                new BindingFormat( "IsModeFDA", rbt_FDAMode),
            };

            WTForms.BindControls(_model, BindingFormats);
        }

        private void RCSettingsForm_Load(object sender, EventArgs e)
        {
            // Skips the repaint inside the designer, where no model is loaded.
            if (IsDesignMode) return;

            this.Refresh();
        }

        protected override void Translate()
        {
            Translator.Translate(this);
        }

        private void UpdateRCSettings()
        {
            _rcSettingsService.UpdateRCSettings(_model);
        }

        private void UpdateDataSource()
        {
            UpdateRCSettings();
        }

        private void btn_OK_Click(object sender, EventArgs e)
        {
            // OK reuses Apply so the model is sent before closing; Cancel only closes and sends
            // nothing to the service.
            btn_Apply_Click(sender, e);
            Close();
        }

        private void btn_Apply_Click(object sender, System.EventArgs e)
        {
            UpdateDataSource();
        }

        private void btn_Cancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void rbt_ISOMode_Click(object sender, System.EventArgs e)
        {
            // Both radio buttons share one group box, so checking one clears the other; clicking
            // FDA leaves IsModeISO false and IsModeFDA true.
            rbt_ISOMode.Checked = true;
            evalRadioButtons();
        }

        private void rbt_FDAMode_Click(object sender, System.EventArgs e)
        {
            rbt_FDAMode.Checked = true;
            evalRadioButtons();
        }

        /// <summary>
        /// Reads both buttons rather than only the clicked one, so the model never keeps both modes
        /// set.
        /// </summary>
        private void evalRadioButtons()
        {
            _model.IsModeISO = rbt_ISOMode.Checked;
            _model.IsModeFDA = rbt_FDAMode.Checked;
            _model = _rcSettingsService.Refresh<UpdateRCSettingsModel>(_model);
        }

        private void chk_Parts_CheckedChanged(object sender, System.EventArgs e)
        {
            // Sender is the check box this handler is wired to in the designer.
            _model.CheckParts = (sender as CheckBox).Checked;
            _model = _rcSettingsService.Refresh<UpdateRCSettingsModel>(_model);
        }

        private void chk_Tools_CheckedChanged(object sender, System.EventArgs e)
        {
            _model.CheckTools = (sender as CheckBox).Checked;
            _model = _rcSettingsService.Refresh<UpdateRCSettingsModel>(_model);
        }

        private void chk_Toollists_CheckedChanged(object sender, System.EventArgs e)
        {
            _model.CheckToollists = (sender as CheckBox).Checked;
            _model = _rcSettingsService.Refresh<UpdateRCSettingsModel>(_model);
        }
    }
}
