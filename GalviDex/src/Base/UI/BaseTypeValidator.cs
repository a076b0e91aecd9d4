/*
 * Converts the input to T with Convert.ChangeType, stores it in Value, and returns and announces
 * either the converted value or the conversion exception; for a Nullable T, a null or empty input
 * yields null.
 */
using System;

namespace GalviDex.Base.UI  {
	public class BaseTypeValidator<T> : DummyValidator {
		protected T Value { get; set; }
		static readonly Type UnderlyingType = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
		static readonly bool IsNullableType = Nullable.GetUnderlyingType(typeof(T)) != null;

		public override object Validate(object value) {
			if (IsNullableType && string.IsNullOrEmpty(value?.ToString())) {
				Value = default(T);
				return ReturnResult(Value);
			}
			try {
				Value = (T)Convert.ChangeType(value, UnderlyingType);
				return ReturnResult(Value);
			}
			catch (Exception e) {
				return ReturnResult(e);
			}
		}
	}
} // namespace GalviDex.Base.UI
