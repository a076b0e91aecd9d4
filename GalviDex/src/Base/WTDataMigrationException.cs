/*
 * Exception type with the usual three constructors; the parameterless one uses a fixed message,
 * and SuppressMsg is a settable flag that travels with the exception to the code that catches it.
 */
using System;
using System.Windows.Forms;

namespace GalviDex.Base
{
    [Serializable()]
    public class WTDataMigrationException : Exception
    {
        public WTDataMigrationException()
            : base("Catalog operation failed") { }

        public WTDataMigrationException
        (
            string message
        )
            : base(message) { }

        public WTDataMigrationException
        (
            string message,
            Exception innerException
        )
            : base(message, innerException) { }

        public bool SuppressMsg
        {
            get;
            set;
        }
    }
}
