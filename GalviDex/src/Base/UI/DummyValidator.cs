/*
 * Validator that always accepts: Validate reports null. ReturnResult is the shared path for
 * subclasses, raising Validated with the result (a value or an exception) and then returning it.
 */
using System;

namespace GalviDex.Base.UI  {
	public class DummyValidator : IValidator {
		public virtual object Validate(object value)
			=> ReturnResult(null);

		protected object ReturnResult(object validationResult) {
			OnValidated(this, new ValueEventArgs<object>(validationResult));
			return validationResult;
		}

		public event EventHandler<ValueEventArgs<object>> Validated;
		void OnValidated(object sender, ValueEventArgs<object> ea) => Validated?.Invoke(sender, ea);
	} // class DummyValidator : IValidator
} // namespace GalviDex.Base.UI
