/*
 * Validation failure exception that carries the rejected value, which can be set but not read from
 * outside; its text is prefixed with the concrete exception type name.
 */
using System;

namespace GalviDex.Base.UI {
	public class WTValidationException : WTException {
		public object Value { private get; set; }

		public WTValidationException(string message = "Validation operation failed", 
		                        Exception innerException = null, 
		                        object validatedValue = null) : base(message, innerException) {
			Value = validatedValue;
		}
		
		
		public override string ToString() => $"{GetType().Name}: {base.ToString()}";
	}
}
