/*
 * Turns each BindingFormat in the list into a WinForms Binding on its control, choosing
 * formatting, update mode and null handling by control type, in list order. Each descriptor is
 * bound inside its own try, so an ArgumentException is logged and the remaining descriptors are
 * still bound. Under Mono it also forwards INotifyPropertyChanged notices to the bound controls.
 * UnBind clears every binding on the listed controls, including bindings that Bind did not add.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using GalviDex.Base.UI.Controls;
using System.Windows.Forms;

namespace GalviDex.Base
{
    [ComVisible(false)]
    public class BindingFormatsList : List<BindingFormat>
    {
        public BindingFormatsList() { }
        public BindingFormatsList(IEnumerable<BindingFormat> collection) : base(collection) { }
        public BindingFormatsList(int capacity) : base(capacity) { }

        public void Bind(object bindingSource)
        {
            foreach (var bf in this)
            {
                try
                {
                    // Check boxes bind with formatting enabled and write back as soon as the
                    // property changes.
                    if (bf.Ctrl is CheckBox)
                    {
                        bf.Ctrl.DataBindings.Add(bf.CtrlPropertyName, bindingSource, bf.FieldName, true, DataSourceUpdateMode.OnPropertyChanged);
                    }
                    else if (bf.Ctrl is RadioButton)
                    {
                        // Radio buttons, picture boxes, the ActiveX control and list boxes bind
                        // without formatting.
                        bf.Ctrl.DataBindings.Add(bf.CtrlPropertyName, bindingSource, bf.FieldName, false, DataSourceUpdateMode.OnPropertyChanged);
                    }
                    else if (bf.Ctrl is PictureBox)
                    {
                        bf.Ctrl.DataBindings.Add(bf.CtrlPropertyName, bindingSource, bf.FieldName, false, DataSourceUpdateMode.OnPropertyChanged);
                    }
                    else if (bf.Ctrl is AxWTComp)
                    {
                        bf.Ctrl.DataBindings.Add(bf.CtrlPropertyName, bindingSource, bf.FieldName, false, DataSourceUpdateMode.OnPropertyChanged);
                    }
                    else if (bf.Ctrl is ListBox)
                    {
                        bf.Ctrl.DataBindings.Add(bf.CtrlPropertyName, bindingSource, bf.FieldName, false, DataSourceUpdateMode.OnPropertyChanged);
                    }
                    else if (bf.Ctrl is ComboBox || bf.Ctrl is WTComboBox || bf.Ctrl is MultiColumnComboBox)
                    {
                        // Combo boxes format only on their default property and use the
                        // collection's default update mode rather than OnPropertyChanged.
                        var newBinding = bf.Ctrl.DataBindings.Add(bf.CtrlPropertyName, bindingSource, bf.FieldName, bf.IsDefaultCtrlPropertyName);
                        // Pushes the current source value into the combo box at once instead of
                        // waiting for the next binding refresh.
                        if (newBinding.DataSource != null && bindingSource != null)
                            newBinding.ReadValue();
                    }
                    else if (bf.Ctrl is DateTimePicker)
                    {
                        // Formatting is enabled only when the picker uses a Custom format.
                        bf.Ctrl.DataBindings.Add(bf.CtrlPropertyName, bindingSource, bf.FieldName, ((bf.Ctrl as DateTimePicker).Format == DateTimePickerFormat.Custom), DataSourceUpdateMode.OnPropertyChanged);
                    }
                    else
                    {
                        if (bf.Ctrl is TextBox)
                        {
                            // Default becomes the value displayed for a null source value, and
                            // Format becomes the format string.
                            var sbind = new Binding(bf.CtrlPropertyName, bindingSource, bf.FieldName, bf.IsDefaultCtrlPropertyName, DataSourceUpdateMode.OnPropertyChanged, bf.Default, bf.Format);

                            // Nullable properties require special parsing to add defaults
                            if (bindingSource != null && bf.Ctrl is ValidatableTextBox)
                            {
                                // Reflection finds only a public property named exactly FieldName
                                // on the source's type; when none is found, the error is traced
                                // and the binding is still added.
                                var propType = bindingSource.GetType().GetProperty(bf.FieldName)?.PropertyType;
                                if (propType == null)
                                {
                                    Trace.WriteLine(String.Format(">>> ERROR! {0}.{1} is not found!", bindingSource.GetType().Name, bf.FieldName));
                                }
                                else if (propType.IsGenericType && (propType.GetGenericTypeDefinition() == typeof(Nullable<>)))
                                {
                                    // With no default, a null source value is sent back as null.
                                    if (bf.Default == null)
                                        sbind.DataSourceNullValue = null; // Require data source update and send 'null' to it rather than (default) 'System.DbNull'

                                    // Blank or whitespace-only text, e.g. "  ", is parsed as null,
                                    // so a Nullable property receives null instead of a failed
                                    // conversion.
                                    sbind.Parse += delegate (object sender, ConvertEventArgs cevent)
                                    {
                                        if (cevent.Value.ToString().Trim() == String.Empty)
                                            cevent.Value = null;
                                        return;
                                    };
                                }
                            }
                            bf.Ctrl.DataBindings.Add(sbind);

                            // Set the max length only if DBMetadata pulled it out (which happens only where data is guaranteed to be aligned with metadata)
                            if (BindingFormat.MAX_STRING_INPUT_LENGTH != bf.MaxLength)
                                ((TextBox)bf.Ctrl).MaxLength = bf.MaxLength;
                        }
                        else
                        {
                            bf.Ctrl.DataBindings.Add(new Binding(bf.CtrlPropertyName, bindingSource, bf.FieldName, bf.IsDefaultCtrlPropertyName, DataSourceUpdateMode.OnPropertyChanged, bf.Default, bf.Format));
                        }
                    }
                    // Applies to every control kind; the indexer finds the binding just added by
                    // its property name.
                    if (bf.Default != null)
                        bf.Ctrl.DataBindings[bf.CtrlPropertyName].DataSourceNullValue = bf.Default;
                }
                catch (ArgumentException ex)
                {
                    // ArgumentException from Add, e.g. an unknown property or field, is wrapped
                    // and logged, and the loop continues.
                    WTDebug.Exception2Console(new WTWrongArgumentsException($"An error when binding {bf.Ctrl} to {bf.FieldName} has happened!", ex), true, "");
                }
            }
            // Mono's PropertyManager follows only <Property>Changed events, not INotifyPropertyChanged as .NET does:
            // a model's change notice is passed on to the controls bound to that property here (not back into the
            // text the user is typing, as .NET does not either).
            if (NativeMethods.IsMono && bindingSource is System.ComponentModel.INotifyPropertyChanged model)
            {
                // Takes a snapshot of the controls as they are at Bind time; descriptors added
                // later are not covered.
                var ctrls = ConvertAll(bf => bf.Ctrl);
                // On each notice, re-reads only those bindings whose source is the sender and
                // whose field is the changed property, and skips the Text of a focused control so
                // typing is not overwritten.
                model.PropertyChanged += (s, e) => ctrls.ForEach(c => { foreach (Binding b in c.DataBindings) if (b.DataSource == s && b.BindingMemberInfo.BindingField == e.PropertyName && !(c.Focused && b.PropertyName == "Text")) b.ReadValue(); });
            }
        }

        public void UnBind()
        {
            // Clears all of the control's bindings, not only those this list created.
            foreach (var bf in this)
                bf.Ctrl.DataBindings.Clear();
        }

    }
}
