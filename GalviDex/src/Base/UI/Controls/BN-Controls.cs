/*
 * Declares three event handler delegates, each taking a sender object and the matching WinForms
 * arguments: DrawItemEventArgs, plain EventArgs for dropped-down, or MeasureItemEventArgs.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
#pragma warning restore BN0001
  public delegate void BNDrawItemEventHandler(object sender, System.Windows.Forms.DrawItemEventArgs e);
  public delegate void BNDroppedDownEventHandler(object sender, EventArgs e);
  public delegate void BNMeasureItemEventHandler(object sender, System.Windows.Forms.MeasureItemEventArgs e);
} // namespace GalviDex.Base.UI.Controls
