/*
 * Abstract base for criteria sets, itself an ICriterion so sets can nest. It supplies the name,
 * the two events and their raise helpers, and default filter and value checks.
 */
using System;

namespace GalviDex.Base.UI.Search
{
	public abstract class FilterCriteriaSet : ICriterion
	{
		public string Name { get; set; }

		public virtual string FilterString { get { return "TRUE"; } }

		public event EventHandler FilteringRequested;
		protected virtual void OnFilteringRequested(EventArgs e)
		{
			FilteringRequested?.Invoke(this, e);
		}

		public event EventHandler FilterChanged;
		protected virtual void OnFilterChanged(EventArgs e)
		{
			FilterChanged?.Invoke(this, e);
		}

		/// <summary>
		/// With the default "TRUE" filter this is true unless a subclass overrides FilterString.
		/// </summary>
		public virtual bool HasValue { get { return FilterString.Length > 0; } }
		public override string ToString()
		{
			return string.Format(
				"{0}('{1}':\"{2}\"), HasValue={3}",
				GetType().Name, Name, FilterString, HasValue);
		}
	}
}
