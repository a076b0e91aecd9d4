/*
 * Exception for data-processing errors. Every constructor passes to WTException; the parameterless
 * one supplies a default message.
 */
using System;

namespace GalviDex.Base
{
	public class WTDataException : WTException
	{
		public WTDataException() : base("WTData processing error.") { }

		public WTDataException(string msg) : base(msg) {}

		public WTDataException(string msg, Exception innerException) : base(msg, innerException) { }

		public WTDataException(string message, params object[] args) : base(message, args) { }
	}
}
