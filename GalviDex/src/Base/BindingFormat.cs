/*
 * Describes how one model field is bound to one WinForms control: the field name, the control, the
 * grid column name, the format string, the default value, the maximum input length and the control
 * property to bind. BindingFormatsList.Bind reads these fields to build the actual bindings.
 * GetFormatByColumnName looks up a format by grid column and falls back to "G".
 */
using System;
using System.Linq;
using System.Windows.Forms;
using GalviDex.Base.UI.Controls;

namespace GalviDex.Base
{
    public class BindingFormat
    {
        /// <summary>
        /// The default MaxLength; Bind only changes a TextBox's MaxLength when a descriptor holds a
        /// different value.
        /// </summary>
        internal const int MAX_STRING_INPUT_LENGTH = 32767;

        public readonly string FieldName;
        public readonly Control Ctrl;
        /// <summary>
        /// May be null if column name is the same as FieldName
        /// </summary>
        private readonly string DGVColumnName;
        /// <summary>
        /// "G" is the default format for both, DateTime and decimals/ doubles
        /// </summary>
        public readonly string Format;
        public readonly object Default;
        public readonly int MaxLength;
        /// <summary>
        /// When null, default property will be determined when BindingFormatsList.Bind is invoked
        /// </summary>
        public readonly string CtrlPropertyName;

        public override string ToString()
        {
            return string.Format("{0}: '{1}', Ctrl({2}, '{3}'), '{4}'",
                this.GetType().Name, FieldName, Ctrl.Name, Ctrl.Text, Format);
        }
        
        public BindingFormat(string fieldName, Control ctrl, int maxLength) :
            this(fieldName, ctrl, null, "G", null, maxLength, null)
        {}
        public BindingFormat(string fieldName, Control ctrl,
            string dgvColumnName = null,
            string fmt = "G",
            object defaultValue = null,
            int maxLength = MAX_STRING_INPUT_LENGTH,
            string propertyName = null)
        {
            this.FieldName = fieldName;
            this.Ctrl = ctrl;
            // A null column name falls back to FieldName, so GetFormatByColumnName then matches on
            // the field name.
            this.DGVColumnName = dgvColumnName ?? this.FieldName;
            this.Format = fmt;
            this.Default = defaultValue;
            this.MaxLength = maxLength;
            // Ctrl must already be assigned here, because GetDefaultCtrlPropertyName inspects its
            // type.
            this.CtrlPropertyName = propertyName ?? GetDefaultCtrlPropertyName();
        }

        internal bool IsDefaultCtrlPropertyName
        {
            // True when no property name was passed or the passed one equals the default; Bind
            // uses this as the formattingEnabled flag for combo boxes and text-like controls.
            get { return this.CtrlPropertyName == GetDefaultCtrlPropertyName(); }
        }

        private string GetDefaultCtrlPropertyName()
        {
            if (Ctrl is CheckBox) return "Checked";
            // Checked before RadioButton, so a control matching both types gets "CheckedValue".
            if (Ctrl is IntEnumRadioButton || Ctrl is ShortEnumRadioButton) return "CheckedValue";
            if (Ctrl is RadioButton) return "Checked";
            if (Ctrl is ListBox) return "SelectedItem";
            if (Ctrl is ComboBox || Ctrl is WTComboBox || Ctrl is MultiColumnComboBox) return "SelectedValue";
            if (Ctrl is PictureBox) return "WTCPicture";
            if (Ctrl is AxWTComp) return "Value";
            if (Ctrl is DateTimePicker) return "Value";
            return "Text";
        }

        public static string GetFormatByColumnName(BindingFormat[] bindingFormats, string columnName)
        {
            // The first match wins when several descriptors share a column name; no match gives
            // "G".
            var matchedBF = bindingFormats.FirstOrDefault(bf => bf.DGVColumnName == columnName);
            return matchedBF?.Format ?? "G";
        }
    }
}
