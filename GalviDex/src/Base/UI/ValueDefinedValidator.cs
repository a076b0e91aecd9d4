/*
 * Converts the input to T and accepts it only when the subclass's IsValueDefined approves;
 * otherwise it reports a WTValidationException ("Value is empty", "Value is less than necessary",
 * or the conversion error's message). GetValue returns the last accepted value, or T's default
 * after a failure.
 */
using System;

namespace GalviDex.Base.UI {
	public class ValueDefinedValidator<T> : DummyValidator {
		T Value;
		Exception exceptionResult;

		public override object Validate(object value) {
			try {
				// A null input throws here and is reported through the catch, like a conversion
				// error.
				if (string.IsNullOrEmpty(value.ToString())) {
					exceptionResult = new WTValidationException("Value is empty", null, value);
				} else {
					var val = Cvt.ConvertValue<T>(value);
					//  if value is defined then nice, save it
					if (IsValueDefined(val)) {
						exceptionResult = null;
						Value = val;
						return ReturnResult(val);
					}

					exceptionResult = new WTValidationException("Value is less than necessary", null, value);
				}
			}
			catch (Exception e) {
				exceptionResult = new WTValidationException(e.Message, e, value);
			}

			return ReturnResult(exceptionResult);
		}

		protected virtual bool IsValueDefined(T value)
			=> throw new NotImplementedException("Implement it for each particular type");

		public T GetValue()
			=> exceptionResult == null ? Value : default(T);
	} // class ValueDefinedValidator : DummyValidator
} // namespace GalviDex.Base.UI
