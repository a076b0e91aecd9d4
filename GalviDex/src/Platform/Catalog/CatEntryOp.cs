/*
 * Internal short flags for catalog entry work, so Update | Add is 3.
 */
using System;

namespace GalviDex.Platform.Catalog
{
  [Flags]
  internal enum CatEntryOp : short
  {
    None = 0,
    Update = 1,
    Add = 2
  }
}
