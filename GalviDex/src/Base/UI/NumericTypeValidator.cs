using System.Globalization;

namespace GalviDex.Base.UI {
	public class NumericTypeValidator<T> : BaseTypeValidator<T> {
		public bool IsSigned = true;

		public override object Validate(object value) {
			//  Value is a valid number that just isn't complete yet
			var str = ((string) value).Trim();

			if ((IsSigned && str == "-")
			    || str == CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator
			    || (IsSigned && str == "-" + CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator)) {
				return base.Validate($"{str}0");
			}

			return base.Validate(value);
		}
	}
} // namespace GalviDex.Base.UI
