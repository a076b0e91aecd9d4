using System;

namespace GalviDex.Platform.Catalog
{
    /// <summary>
    /// Raised by DataMigration before and after it writes a table.
    /// </summary>
    public class TableUpdateEventArgs : EventArgs
    {
    }
}
