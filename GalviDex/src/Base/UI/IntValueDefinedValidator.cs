namespace GalviDex.Base.UI  {
	public class IntValueDefinedValidator : ValueDefinedValidator<int> {
		protected override bool IsValueDefined(int value)
			=> value > 0;
	} // class IntValueDefinedValidator : ValueDefinedValidator
} // namespace GalviDex.Base.UI
