/*
 * Bit flags for when validation runs, so TEXT_CHANGED | LEAVE is 3 and EXPLICIT_CALL sets no bits.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;

namespace GalviDex.Base.UI.Controls
{
  [Flags]
  public enum VALIDATE_ON
  {
    EXPLICIT_CALL = 0,
    TEXT_CHANGED = 1,
    LEAVE = 2,
    VALIDATING = 4    
  }
}
