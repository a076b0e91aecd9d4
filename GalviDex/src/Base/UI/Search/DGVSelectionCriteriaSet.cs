/*
 * Holds an ordered list of criteria, re-raises their change events as its own, and joins the
 * filter strings of the criteria that have a value with AND or OR. Because the set is itself an
 * ICriterion, it can be added to another set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace GalviDex.Base.UI.Search
{
	public class DGVSelectionCriteriaSet : FilterCriteriaSet, IEnumerable<ICriterion>
	{
		private readonly List<ICriterion> Criteria;

		public bool combineWithOr;

		/// <summary>
		/// Every criterion's FilterChanged is re-raised as this set's FilterChanged; only when the
		/// flag is set does it also raise FilteringRequested. There is no duplicate check, so
		/// adding a criterion twice subscribes it twice. The result is null when the criterion is
		/// not a Criterion.
		/// </summary>
		public Criterion AddCriterion(ICriterion criterion, bool fireFilteringRequestedEvent = true)
		{
			Criteria.Add(criterion);
			criterion.FilterChanged += criterion_FilterChanged;
			if (fireFilteringRequestedEvent)
			{
				criterion.FilterChanged += criterion_FilteringRequested;
			}
			return criterion as Criterion;
		}

		/// <summary>
		/// The getter throws if no criterion has the name. The setter does not use the name and
		/// appends the value with FilteringRequested enabled.
		/// </summary>
		public ICriterion this[string name]
		{
			get { return Criteria.First(e => e.Name == name); }
			set { AddCriterion(value); }
		}

		protected bool Contains(string criterionName)
		{
			return Criteria.Any(e => e.Name == criterionName);
		}

		public bool IsEmpty { get { return Criteria.Count == 0; } }

		/// <summary>
		/// An empty set, or one whose criteria all lack values, reports false.
		/// </summary>
		public override bool HasValue
		{
			get { return Criteria.Any(cri => cri.HasValue); }
		}

		private void criterion_FilterChanged(object sender, EventArgs e)
		{
			OnFilterChanged(new ValueEventArgs<ICriterion>(sender as ICriterion));
		}

		private void criterion_FilteringRequested(object sender, EventArgs e)
		{
			OnFilteringRequested(e);
		}

        public override string FilterString
        {
            get
            {
				var result = string.Join(
					combineWithOr ? " OR " : " AND ",
					Criteria
                        .Where(iCri => iCri.HasValue)
                        .Select(iCri => iCri.FilterString).ToArray());

				// OR groups are parenthesised so they keep their meaning inside an outer AND; for
				// example "A=1" and "B=2" give "(A=1 OR B=2)", while an empty result stays empty.
				return combineWithOr && result.Length > 0 ? $"({result})" : result;
            }
        }

		public DGVSelectionCriteriaSet(bool CombineWithOr = false)
		{
			Criteria = new List<ICriterion>();
			combineWithOr = CombineWithOr;
        }

		public IEnumerator<ICriterion> GetEnumerator()
		{
			return Criteria.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return Criteria.GetEnumerator();
		}

	}
}
