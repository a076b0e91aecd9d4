/*
 * Parses the input's text as a time span with WTTimeSpanFormatter using format "d", reporting the
 * parsed value or the exception.
 */
using System;

namespace GalviDex.Base.UI  {
	public class WTTimeSpanValidator : DummyValidator {
		public override object Validate(object value) {
			try {
				var time = WTTimeSpanFormatter.Parse(value.ToString(), "d");
				return ReturnResult(time);
			} catch (Exception e) {
				return ReturnResult(e);
			}
		}
	} // class WTTimeSpanValidator : DummyValidator
} // namespace GalviDex.Base.UI
