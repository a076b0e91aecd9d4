/*
 * Treats a float as defined only when it exceeds 0.0001, so zero and negatives fail.
 */
namespace GalviDex.Base.UI  {
	public class FloatValueDefinedValidator : ValueDefinedValidator<float> {
		protected override bool IsValueDefined(float value)
			=> value > .0001f;
	} // class FloatValueDefinedValidator : ValueDefinedValidator
}
