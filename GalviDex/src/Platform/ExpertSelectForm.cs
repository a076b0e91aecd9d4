/*
 * Shows a window of nine picture tiles, one per expert item, and starts the expert behind the tile
 * the user clicks. The public constructor stores the entity name and expert service. InitModel
 * then loads an ExpertSelectModel for that entity. DataBinding copies the first nine items onto
 * the tiles, storing each item in its tile's Tag. A tile click reads that Tag and passes the item
 * to RunExpert.
 */
using System;
using System.Windows.Forms;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Shared.UIConstants;

namespace GalviDex.Platform
{
    using GalviDex.Base;

    [SkinInfo(SkinIds.Tooling)]
    public sealed partial class ExpertSelectForm : WTTechForm
    {
        private readonly IExpertService _expertService;
        private ExpertSelectModel _model;
        /// <summary>
        /// Entity key handed to the expert service when the model is loaded; readonly, so only the
        /// public constructor sets it.
        /// </summary>
        private readonly string EntityName;

        /// <summary>
        /// The public constructor chains here first, so InitializeComponent and the caption lookup
        /// run while the service and entity fields are still unset.
        /// </summary>
        private ExpertSelectForm()
        {
            Initialize();
        }

        public ExpertSelectForm(string entityName, IExpertService expertService) : this()
        {
            _expertService = expertService;
            EntityName = entityName;
        }

        /// <summary>
        /// Needs the service and entity set by the public constructor, and fills _model before the
        /// base step runs.
        /// </summary>
        protected override void InitModel()
        {
            InitModel(EntityName);
            base.InitModel();
        }

        private void InitModel(string entity) 
        {
            _model = _expertService.GetModel<ExpertSelectModel>(entity);
        }

        private void Initialize()
        {
            InitializeComponent();
            this.Text = WTLang.GetEntry(this.Name, this.Name).Caption;
        }

        protected override void DataBinding()
        {
            // Array order follows the designer's 3x3 grid row by row: ExpertItems[0] goes to
            // picBox1 top-left, ExpertItems[4] to picBox5 in the centre, ExpertItems[8] to picBox9
            // bottom-right, so ExpertItems must hold at least nine entries.
            var pbxArray = new PictureBox[] { picBox1, picBox2, picBox3, picBox4, picBox5, picBox6, picBox7, picBox8, picBox9 };
            var i = 0;
            foreach (var p in pbxArray)
            {
                p.DataBindings.Clear();
                // The Tag carries the item for the click handlers; tiles start hidden in the
                // designer and show only when the item's IsVisible is true.
                p.Tag = _model.ExpertItems[i];
                p.Visible = _model.ExpertItems[i].IsVisible;
                p.Image = _model.ExpertItems[i].Bitmap;
                i++;
            }
        }

        /// <summary>
        /// The expert runs only if the service finds its file, and the form is hidden, not closed,
        /// before the run; otherwise a localized notice appears and the form stays open.
        /// </summary>
        private void RunExpert(ExpertItemModel e)
        {

            if (_expertService.FindFile(e))
            {
                this.Hide();
                _expertService.Run(e);
            }
            else
                WTForms.ShowInfoMessageBox(WTLang.GetMsg(MsgNames.WTT_ExpertIsNotInstalled, "Expert not installed. Please ask your tool supplier for the most recent version."));
        }

        /// <summary>
        /// Each of the nine handlers casts its own tile's Tag, set in DataBinding, back to the
        /// item.
        /// </summary>
        private void picBox1_Click(object sender, EventArgs e)
        {
            RunExpert((ExpertItemModel)picBox1.Tag);
        }

        private void picBox2_Click(object sender, EventArgs e)
        {
            RunExpert((ExpertItemModel)picBox2.Tag);
        }

        private void picBox3_Click(object sender, EventArgs e)
        {
            RunExpert((ExpertItemModel)picBox3.Tag);
        }

        private void picBox4_Click(object sender, EventArgs e)
        {
            RunExpert((ExpertItemModel)picBox4.Tag);
        }

        private void picBox5_Click(object sender, EventArgs e)
        {
            RunExpert((ExpertItemModel)picBox5.Tag);
        }

        private void picBox6_Click(object sender, EventArgs e)
        {
            RunExpert((ExpertItemModel)picBox6.Tag);
        }

        private void picBox7_Click(object sender, EventArgs e)
        {
            RunExpert((ExpertItemModel)picBox7.Tag);
        }

        private void picBox8_Click(object sender, EventArgs e)
        {
            RunExpert((ExpertItemModel)picBox8.Tag);
        }

        private void picBox9_Click(object sender, EventArgs e)
        {
            RunExpert((ExpertItemModel)picBox9.Tag);
        }

        private void btnEsc_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
} 
