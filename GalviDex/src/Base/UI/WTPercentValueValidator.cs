/*
 * Parses the input's text with WTPercentValueFormatter and reports the parsed value or any
 * exception thrown, including for a null input.
 */
using System;

namespace GalviDex.Base.UI  {
	public class WTPercentValueValidator : DummyValidator {
		public override object  Validate(object value) {
			try {
				var time = WTPercentValueFormatter.Parse(value.ToString());
				return ReturnResult(time);
			} catch (Exception e) {
				return ReturnResult(e);
			}
		}
	} // class WTPercentValueValidator : DummyValidator
} // namespace GalviDex.Base.UI
