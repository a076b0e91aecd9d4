/*
 * Simple criterion that also keeps a typed Value and raises ValueChanged when it changes; it has a
 * value only when All is off and Value is neither null nor T's default.
 */
using System;

namespace GalviDex.Base.UI.Search {
	public class TValueCriterion<T> : SimpleCriterion {
		public event EventHandler<ValueEventArgs<T>> ValueChanged;
		protected virtual void OnValueChanged(T Value) => ValueChanged?.Invoke(this, new ValueEventArgs<T>(Value));

		private T _Value;

		public T Value {
			get => _Value;
			protected set {
				if (!value.Equals(_Value)) {
					_Value = value;
					OnValueChanged(_Value);
				}
			}
		}

		public override bool HasValue => !All && (Value != null) && !Value.Equals(default(T));

		public TValueCriterion(string name) : base(name) { }
	}
}
