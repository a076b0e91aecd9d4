namespace GalviDex.Platform.Controls
{
    partial class MaskSubSelectControl
    {
        System.ComponentModel.IContainer components = null;
    }
}
