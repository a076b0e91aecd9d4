using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
    /// <summary>
    /// ComboBox of the program: read-only mode, padding for owner-drawn items, and a DroppedDown event.
    /// </summary>
    public class WTComboBox : ComboBox
    {
        private bool readOnly;

        public int RowPadding { get; set; }
        public int ColumnPadding { get; set; }
        public StringFormat ItemStringFormat { get; set; } = new StringFormat(StringFormatFlags.NoWrap);
        public Color DefaultDisabledBackColor { get; set; } = SystemColors.Control;
        public bool ForcePopDown { get; set; }
        public bool MaximizeHeightWhenDroppingDown { get; set; }
        public bool NullValueEnabled { get; set; }
        public bool DenyLeavingOnAbsentEntry { get; set; }
        public ButtonBorderStyle TextAreaBorderStyle { get; set; } = ButtonBorderStyle.Solid;

        /// <summary>Raised when the list drops down.</summary>
        public new event BNDroppedDownEventHandler DroppedDown;

        /// <summary>Raised before a new DataSource is set.</summary>
        public event EventHandler DataSourceChanging;

        public bool IsDroppedDown
        {
            get { return base.DroppedDown; }
            set { base.DroppedDown = value; }
        }

        /// <summary>A read-only combo takes no typing; its list still drops down (the designers set it on every picker).</summary>
        public bool ReadOnly
        {
            get { return readOnly; }
            set { readOnly = value; BackColor = value ? DefaultDisabledBackColor : SystemColors.Window; }
        }

        [AttributeProvider(typeof(IListSource))]
        public new object DataSource
        {
            get { return base.DataSource; }
            set
            {
                DataSourceChanging?.Invoke(this, EventArgs.Empty);
                base.DataSource = value;
            }
        }

        // Designers set 0 for "default"; Mono refuses values below 1.
        public new int DropDownHeight
        {
            get { return base.DropDownHeight; }
            set { if (value > 0) base.DropDownHeight = value; }
        }

        public new int DropDownWidth
        {
            get { return base.DropDownWidth; }
            set { if (value > 0) base.DropDownWidth = value; }
        }

        public new int MaxDropDownItems
        {
            get { return base.MaxDropDownItems; }
            set { if (value > 0) base.MaxDropDownItems = value; }
        }

        protected override void OnDropDown(EventArgs e)
        {
            base.OnDropDown(e);
            DroppedDown?.Invoke(this, e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (readOnly) e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (readOnly && e.KeyCode != Keys.Tab) e.SuppressKeyPress = true;
            base.OnKeyDown(e);
        }
    }

    /// <summary>ListBox of the program.</summary>
    public class WTListBox : ListBox
    {
        private bool listChanged;

        public bool IsItemSelected => SelectedIndex >= 0;

        protected override void OnDataSourceChanged(EventArgs e)
        {
            if (DataSource is System.Collections.Specialized.INotifyCollectionChanged list)
                list.CollectionChanged += (s, a) => listChanged |= s == DataSource;
            base.OnDataSourceChanged(e);
        }

        /// <summary>Also rereads a DataSource collection that changed since: the forms refill theirs, then call Refresh.</summary>
        public override void Refresh()
        {
            if (listChanged)
            {
                listChanged = false;
                DataManager?.Refresh();
                // As on .NET, the reread list selects the current position (Mono leaves it unselected when that did not move).
                if (DataManager?.Count > 0 && SelectedIndex < 0) SelectedIndex = DataManager.Position;
            }
            base.Refresh();
        }
    }

    /// <summary>The ListBox twin of OwnerDrawnWTComboBox: variable-height items drawn after a DropDownItemStyle.</summary>
    public class OwnerDrawnWTListBox : WTListBox
    {
        protected DropDownItemStyle DefaultDropDownItemStyle;

        public int RowPadding { get; set; }
        public int ColumnPadding { get; set; }
        public StringFormat ItemStringFormat { get; set; } = new StringFormat(StringFormatFlags.NoWrap);

        public OwnerDrawnWTListBox()
        {
            DefaultDropDownItemStyle = new DropDownItemStyle(Font, new SolidBrush(ForeColor), HorizontalAlignment.Left);
            DrawMode = DrawMode.OwnerDrawVariable;
            DrawItem += (s, e) => { if (e.Index >= 0) DrawItemProc(s, e); };
            MeasureItem += (s, e) => e.ItemHeight = (int)GetDropDownItemStyle(e.Index).GetHeight(e.Graphics) + RowPadding;
        }

        public virtual DropDownItemStyle GetDropDownItemStyle(int rowIndex) => DefaultDropDownItemStyle;

        protected virtual void DrawItemProc(object sender, DrawItemEventArgs e)
        {
            DropDownItemStyle style = GetDropDownItemStyle(e.Index);
            e.DrawBackground();
            e.Graphics.DrawString(GetItemText(Items[e.Index]), style.Font, style.Brush,
                new RectangleF(e.Bounds.X + ColumnPadding / 2, e.Bounds.Y + RowPadding / 2, e.Bounds.Width - ColumnPadding, e.Bounds.Height - RowPadding), ItemStringFormat);
            e.DrawFocusRectangle();
        }
    }

    /// <summary>A validating text box that blinks when a validator finds an error.</summary>
    public class BlinkOnErrorTextBox : ValidatableTextBox
    {
        private readonly IErrorProvider errorProvider;

        public BlinkOnErrorTextBox()
        {
            errorProvider = BaseErrorProvider.GetDefault(this);
        }

        protected IValidator RegisterValidator(IValidator validator, VALIDATE_ON validateOn = VALIDATE_ON.TEXT_CHANGED)
        {
            validator.Validated += (sender, arg) => errorProvider.SetResult(arg.Value);
            return AddValidator(validator, validateOn);
        }
    }
}
