/*
 * Paints combo items itself at variable heights: MeasureItem sizes each row from the style
 * GetDropDownItemStyle returns plus RowPadding, and DrawItem draws the item's display text in that
 * style inside padded bounds. Subclasses vary rows by overriding GetDropDownItemStyle,
 * GetItemHeight or DrawItemProc, and the shadowed setters keep OwnerDrawVariable mode and a
 * drop-down style other than Simple.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using System.Reflection;

namespace GalviDex.Base.UI.Controls
{
        #region OwnderDrawnComboBox

    public class OwnerDrawnWTComboBox : WTComboBox
    {
           /// <summary>
           /// Created with LogDestination.None, so every call on it writes nothing.
           /// </summary>
           private static readonly Logger log = LogManager.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

           protected DropDownItemStyle DefaultDropDownItemStyle;

           public new DrawMode DrawMode
           {
               get { return base.DrawMode; }
               set 
               {
                   if (value == DrawMode.OwnerDrawVariable)
                       base.DrawMode = value;
                   else 
                       throw new WTWrongArgumentsException("Only DrawMode.OwnerDrawVariable mode is supported for OwnerDrawnComboBox");
               }
           }

           public new ComboBoxStyle DropDownStyle
           {
               get { return base.DropDownStyle; }
               set
               {
                   if (value != ComboBoxStyle.Simple)
                       base.DropDownStyle = value;
                   else
                       throw new WTWrongArgumentsException("ComboBoxStyle.Simple mode is not supported for OwnerDrawnComboBox");
               }
           }

           public OwnerDrawnWTComboBox()
           {
               // The brush is built from ForeColor as it is now, so a later ForeColor change does
               // not reach the default style.
               DefaultDropDownItemStyle = new DropDownItemStyle(this.Font, new SolidBrush(this.ForeColor), HorizontalAlignment.Left);
               this.DrawItem += OwnerDrawnWTComboBox_DrawItem;
               this.MeasureItem += OwnerDrawnWTComboBox_MeasureItem;
               DrawMode = DrawMode.OwnerDrawVariable;
               DropDownStyle = ComboBoxStyle.DropDownList;

           }


           private void OwnerDrawnWTComboBox_MeasureItem(object sender, MeasureItemEventArgs e)
           {
               // Fractional heights are truncated before RowPadding is added: a 15.6-pixel font
               // with RowPadding 4 gives 19.
               e.ItemHeight = (int)GetItemHeight(e.Graphics, GetDropDownItemStyle(e.Index)) + this.RowPadding;
           }

           protected virtual float GetItemHeight(Graphics g, DropDownItemStyle style)
           {
               return style.GetHeight(g);
           }

           public virtual DropDownItemStyle GetDropDownItemStyle(int rowIndex)
           {
               return DefaultDropDownItemStyle;
           }

           protected virtual void DrawItemProc(object sender, DrawItemEventArgs e)
           {
               DropDownItemStyle style = GetDropDownItemStyle(e.Index);
               e.DrawBackground();
               // Index -1 comes with no item to draw, so an empty string is drawn; otherwise the
               // item's DisplayMember value is turned into text.
               string itemString = e.Index >= 0 ? Convert.ToString(FilterItemOnProperty(Items[e.Index], DisplayMember)) : string.Empty;
               // Padding is split evenly: with ColumnPadding 6 and RowPadding 4 the text starts 3
               // pixels right and 2 down, and its box loses 6 in width and 4 in height.
               e.Graphics.DrawString(itemString, style.Font, style.Brush,
                   new RectangleF(e.Bounds.X + this.ColumnPadding / 2, e.Bounds.Y + this.RowPadding / 2,
                   e.Bounds.Width - this.ColumnPadding, e.Bounds.Height - this.RowPadding), ItemStringFormat);
               e.DrawFocusRectangle();
           }

           private void OwnerDrawnWTComboBox_DrawItem(object sender, DrawItemEventArgs e)
           {
               DrawItemProc(sender, e);
           }
       }
        #endregion
}
