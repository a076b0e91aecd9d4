/*
 * Defines the program's exception hierarchy, rooted at WTException, so callers can catch errors by
 * category and base type. Every type except WTCOMInteropException derives from WTException.
 * WTRecordNotFoundException and WTDataNotReadyException derive from WTItemNotFoundException, so a
 * handler for that type also catches them. Most types offer a parameterless constructor with a
 * fixed default message, a message constructor and a message-plus-inner-exception constructor;
 * some also keep the serialization constructor. Two types carry extra context in public fields: a
 * subject string and the failed WTActivity.
 */
using System;
using System.Runtime.Serialization;

namespace GalviDex.Base
{
    /// <summary>
    /// Root of the hierarchy; a catch on WTException handles every type below except
    /// WTCOMInteropException.
    /// </summary>
    public class WTException : Exception
    {
        public WTException() : base("An error has occured")
        {
        }

        public WTException(string message) : base(message)
        {
        }

        /// <summary>
        /// Builds the message with string.Format, e.g. ("Part {0} missing", 42) gives "Part 42
        /// missing"; a placeholder index with no matching argument throws FormatException before
        /// the exception exists. A call with only a string binds to the single-string constructor
        /// instead, so braces in it are left as written.
        /// </summary>
        public WTException(string message, params object[] args)
            : base(string.Format(message, args))
        {
        }

        /// <summary>
        /// Keeps the original exception as InnerException so its stack trace is not lost when
        /// wrapping.
        /// </summary>
        public WTException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        //Required for Serialization
        public WTException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        { }
    }

    /// <summary>
    /// Offers only the message constructor, so callers must always supply text.
    /// </summary>
    public class WTUnknownException : WTException
    {
        public WTUnknownException(string message) : base(message)
        {
        }
    }
    /// <summary>
    /// Like WTUnknownException, it can only be built with an explicit message.
    /// </summary>
    public class WTControlFlowException : WTException
    {
        public WTControlFlowException(string message) : base(message)
        {
        }
    }

    /// <summary>
    /// Base for the not-found family; catching it also catches record-not-found and data-not-ready
    /// failures.
    /// </summary>
    public class WTItemNotFoundException : WTException
    {
        public WTItemNotFoundException() : base("Item not found")
        {
        }

        public WTItemNotFoundException(string message) : base(message)
        {
        }
        /// <summary>
        /// Forwards to WTException's formatting constructor, so the same placeholder rules and
        /// FormatException apply.
        /// </summary>
        public WTItemNotFoundException(string message, params object[] args)
            : base(message, args)
        {
        }

        /// <summary>
        /// With an Exception as the second argument, overload resolution picks this constructor
        /// over the params one, so the exception is wrapped rather than formatted into the text.
        /// </summary>
        public WTItemNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        //Required for Serialization
        public WTItemNotFoundException(SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }
    }

    /// <summary>
    /// Has no format-arguments overload, so callers format the message themselves before passing
    /// it.
    /// </summary>
    public class WTRecordNotFoundException : WTItemNotFoundException
    {
        public WTRecordNotFoundException() : base("Record not found")
        {
        }

        public WTRecordNotFoundException(string message) : base(message)
        {
        }

        public WTRecordNotFoundException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        //Required for Serialization
        public WTRecordNotFoundException(SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }
    }

    /// <summary>
    /// Derives from WTItemNotFoundException rather than WTException, so code catching
    /// item-not-found treats unavailable data the same way unless it catches this type first.
    /// </summary>
    public class WTDataNotReadyException : WTItemNotFoundException
    {
        public WTDataNotReadyException() : base("Data not ready")
        {
        }

        public WTDataNotReadyException(string message) : base(message)
        {
        }

        public WTDataNotReadyException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        //Required for Serialization
        public WTDataNotReadyException(SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }
    }

    public class WTUserAbortException : WTException
    {
        public WTUserAbortException() : base("User aborted the operation")
        {
        }

        public WTUserAbortException(string message) : base(message)
        {
        }

        public WTUserAbortException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        //Required for Serialization
        public WTUserAbortException(SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }
    }

    public class WTOperationDeniedException : WTException
    {
        /// <summary>
        /// Public field holding what the operation was denied on; it stays null unless the
        /// two-string constructor is used.
        /// </summary>
        public string Subject;
        public WTOperationDeniedException() : base("Path not found")
        {
        }

        public WTOperationDeniedException(string message) : base(message)
        {
        }
        /// <summary>
        /// The second argument goes to Subject and is not part of Message.
        /// </summary>
        public WTOperationDeniedException(string message, string subject) : base(message)
        {
            Subject = subject;
        }
        public WTOperationDeniedException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        //Required for Serialization
        public WTOperationDeniedException(SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }
    }

    public class WTCompException : WTException
    {
        public WTCompException() : base("WTComp operation falied")
        {
        }

        public WTCompException(string message) : base(message)
        {
        }

        public WTCompException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        //Required for Serialization
        public WTCompException(SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }
    }

    public class WTDataProviderException : WTException
    {
        public WTDataProviderException() : base("WTDataProvider operation falied")
        {
        }

        public WTDataProviderException(string message) : base(message)
        {
        }

        public WTDataProviderException(string message, Exception innerException)
            : base(message, innerException)
        {
        }

        //Required for Serialization
        public WTDataProviderException(SerializationInfo info,
            StreamingContext context) :
            base(info, context)
        {
        }
    }

    /// <summary>
    /// Has no serialization constructor, unlike the types above it.
    /// </summary>
    public class WTWrongArgumentsException : WTException
    {
        public WTWrongArgumentsException() : base("Wrong arguments provided")
        {
        }

        public WTWrongArgumentsException(string message) : base(message)
        {
        }


        public WTWrongArgumentsException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class WT64BitLicenseCheckFailedException : WTException
    {
        public WT64BitLicenseCheckFailedException() : base("64 bit license check failed")
        {
        }

        public WT64BitLicenseCheckFailedException(string message) : base(message)
        {
        }
    }

    public class WTRegistryException : WTException
    {
        public WTRegistryException() : base("Registry operation failed")
        {
        }

        public WTRegistryException(string message) : base(message)
        {
        }

        public WTRegistryException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    /// <summary>
    /// Derives straight from Exception, so a catch on WTException does not handle it; callers need
    /// a separate handler or a catch on Exception.
    /// </summary>
    public class WTCOMInteropException : Exception
    {
        public WTCOMInteropException() : base("COMInterop operation failed")
        {
        }

        public WTCOMInteropException(string message) : base(message)
        {
        }

        public WTCOMInteropException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class WTIOException : WTException
    {
        /// <summary>
        /// Fixed default message; the message and inner-exception overloads below replace it.
        /// </summary>
        public WTIOException() : base("OBRETIX IO operation failed")
        {
        }

        public WTIOException(string message) : base(message)
        {
        }

        public WTIOException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class WTADOException : WTException
    {
        /// <summary>
        /// Same three-constructor pattern as WTIOException, differing only in the default message.
        /// </summary>
        public WTADOException() : base("OBRETIX ADO(X) operation failed")
        {
        }

        public WTADOException(string message) : base(message)
        {
        }

        public WTADOException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
    }

    public class WTActivityException : WTException
    {
        /// <summary>
        /// The WTActivity that failed; null when the constructor was not given one.
        /// </summary>
        public WTActivity FailedWTActivity;

        /// <summary>
        /// Every parameter is optional, so new WTActivityException() yields "WTActivity failed"
        /// with no inner exception and no activity; named arguments let callers pass only the
        /// activity.
        /// </summary>
        public WTActivityException(string message = "WTActivity failed", Exception innerException = null, WTActivity wtActivity = null) : base(message, innerException)
        {
            FailedWTActivity = wtActivity;
        }
    }
}
