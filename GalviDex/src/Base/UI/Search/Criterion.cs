/*
 * Base search criterion that builds a filter fragment from Name plus a FilterClause suffix: Name
 * "Qty" with clause "=5" gives "Qty=5". Subclasses override Set to compute the clause. Changes to
 * the clause or to All raise FilterChanged unless FireFilterChanged is off. As a validator it
 * calls Set and reports null, or the ArgumentException that Set threw. The filter is empty while
 * All is true or the clause is empty.
 */
using System;

namespace GalviDex.Base.UI.Search {
	public class Criterion : ICriterion, IValidator  {
		public string Name { get; set; }

		private string _FilterClause;

		protected string FilterClause {
			get => _FilterClause;
			set {
				if (value != _FilterClause) {
					_FilterClause = value;
					if (FireFilterChanged) OnFilterChanged();
				}
			}
		}

		public virtual string FilterString => HasValue ? $"{Name}{FilterClause}" : "";

		public event EventHandler FilterChanged;
		private void OnFilterChanged() => FilterChanged?.Invoke(this, new EventArgs());

		public bool FireFilterChanged = true;

		private Criterion() => FilterClause = "";

		public Criterion(string name) : this() => Name = name;

		public virtual void Set(object valueExpression) { }

		#region IValidator Members

		public object Validate(object value) {
			try {
				Set(value);
				OnValidated(this, new ValueEventArgs<object>(null));
				return null;
			} catch (ArgumentException ex) {
				OnValidated(this, new ValueEventArgs<object>(ex));
				return ex;
			}
		}

		public event EventHandler<ValueEventArgs<object>> Validated;
		private void OnValidated(object sender, ValueEventArgs<object> ea) => Validated?.Invoke(sender, ea);
		#endregion

		public virtual void Reset() => FilterClause = "";

		private bool? _All;

		public bool All {
			get => _All ?? false;
			set {
				if (value != _All) {
					_All = value;
					if (FireFilterChanged) OnFilterChanged();
				}
			}
		}

		private bool IsEmpty => FilterClause.Length == 0;

		public virtual bool HasValue => EnabledAndNotEmpty;

		protected bool EnabledAndNotEmpty => !All && !IsEmpty;

		public override string ToString()
			=> $"{GetType().Name}('{Name}':\"{FilterString}\"), HasValue={HasValue}, All={All}";
	}
}
