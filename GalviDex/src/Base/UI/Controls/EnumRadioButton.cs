/*
 * A radio button bound through CheckedValue: it shows as checked exactly when the bound value
 * equals its DefaultCheckedValue, and when it becomes checked it writes DefaultCheckedValue back
 * into CheckedValue. ShortEnumRadioButton and IntEnumRadioButton fix T to short and int.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    [DefaultBindingProperty("CheckedValue")]
    public abstract class EnumRadioButton<T> : RadioButton
    {
        public T DefaultCheckedValue;

        private T _CheckedValue;
        public T CheckedValue
        {
            get { return _CheckedValue; }
            set
            {
                if (!Equals(value, _CheckedValue))
                {
                    _CheckedValue = value;
                }
                // Checked is updated even when the value is unchanged. With DefaultCheckedValue 2,
                // setting CheckedValue to 2 checks the button and setting it to 3 unchecks it.
                if(Checked != Equals(value, DefaultCheckedValue))
                    Checked = Equals(value, DefaultCheckedValue);
            }
        }

        public EnumRadioButton()
        {
            CheckedChanged += EnumRadioButton_CheckedChanged;
            Text = "";
        }

        private void EnumRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if(Checked)
                _CheckedValue = DefaultCheckedValue;
        }
    }

    public class ShortEnumRadioButton : EnumRadioButton<short>
    {
    }

    public class IntEnumRadioButton : EnumRadioButton<int>
    {
    }
}
