namespace GalviDex.Platform.Controls
{
    partial class MaskSelectControl
    {
        System.ComponentModel.IContainer components = null; System.Windows.Forms.Label lblText;
    }
}
