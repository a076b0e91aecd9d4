using System.Windows.Forms;

namespace GalviDex.Base
{
    /// <summary>
    /// Translates a form's captions through WTLanguage (entries application/form name/control name)
    /// and puts the entries' tooltips on the form's ToolTip.
    /// </summary>
    public class FormTranslator : IFormTranslator
    {
        private readonly WTLanguage wtLang;
        public ToolTip _tooltip;

        public ContainerControl _containerControl { get; set; }

        public FormTranslator(WTLanguage wtLang, ContainerControl containerControl)
        {
            this.wtLang = wtLang;
            _containerControl = containerControl;
        }

        public void Translate() => Translate(_containerControl, true);

        public void Translate(Control ctrl) => Translate(ctrl, true);

        public void Translate(Control ctrl, bool translateChildren) => Translate(ctrl, translateChildren, false);

        /// <summary>With useTSwitch only controls whose Tag holds "/T" are translated.</summary>
        public void Translate(Control ctrl, bool translateChildren, bool useTSwitch)
        {
            string obj = _containerControl.Name;
            wtLang.Translate(wtLang.AppName, obj, ctrl, translateChildren, useTSwitch);
            if (_tooltip != null) SetToolTips(obj, ctrl, translateChildren);
        }

        private void SetToolTips(string obj, Control ctrl, bool children)
        {
            string toolTip = wtLang.GetEntry(wtLang.AppName, obj, ctrl.Name, true).ToolTip;
            if (!string.IsNullOrEmpty(toolTip)) _tooltip.SetToolTip(ctrl, toolTip);
            if (children)
                foreach (Control sub in ctrl.Controls) SetToolTips(obj, sub, true);
        }
    }
}
