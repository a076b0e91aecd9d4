using System;
using System.Collections.Generic;
using System.Linq;

namespace GalviDex.Base.UI {
	public class ValidatorContainer : List<IValidator>, IValidator {
		/// <summary>
		/// Dictionary in which validation results  are stored
		/// </summary>
		public Dictionary<IValidator, object> LastResultList = new Dictionary<IValidator, object>();

		public ValidatorContainer() : base() {}

		public ValidatorContainer(IEnumerable<IValidator> iValidators) : base(iValidators) {}

		public object Validate(object value) {
			LastResultList.Clear();

			//  Validate iterating through validator list
			foreach (var valid in this) {
				LastResultList[valid] = valid.Validate(value);
			}

			//  Build the final resul. It'll be an exception built through all exceptions and null if all are ok.
			object result = null;
			if (LastResultList.Any(res => {
				return res.Value is Exception;
			})) {
				result = new WTValidationException(
					string.Join(Environment.NewLine,
						LastResultList.Values.Where(res=>res is Exception).Cast<Exception>()
							.Select(ex => ex.Message)),
					null);
			}

			//  Notify everyone about the final result
			OnValidated(this, new ValueEventArgs<object>(result));

			return result;
		}

		public event EventHandler<ValueEventArgs<object>> Validated;
		protected void OnValidated(object sender, ValueEventArgs<object> ea) => Validated?.Invoke(sender, ea);
	}
} // namespace GalviDex.Base.UI
