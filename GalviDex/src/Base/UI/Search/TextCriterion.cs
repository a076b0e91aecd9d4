/*
 * Base for criteria entered as text. Set checks input against the lenient MatchingRegExp and
 * stores it in FilterClause; subclasses check the stricter SQLMatchingRegExp before emitting SQL.
 */
using System;
using System.Text.RegularExpressions;
using GalviDex.Base.General;

namespace GalviDex.Base.UI.Search
{
	public class TextCriterion : Criterion
	{
		protected virtual string MatchingRegExp => "^.*$";

		protected virtual string SQLMatchingRegExp => "^.*$";

		public TextCriterion(string name) : base(name)
		{
			// Starting empty means the regex checks never receive a null clause.
			FilterClause = "";
		}

		public virtual bool TryParse(string stringExpression, out string filterExpression)
		{
			return TryParse(stringExpression, out filterExpression, MatchingRegExp);
		}

		public virtual bool TryParseAsSQL(string stringExpression, out string filterExpression)
		{
			return TryParse(stringExpression, out filterExpression, SQLMatchingRegExp);
		}

		/// <summary>
		/// On failure the out value is "", so callers get a defined string either way.
		/// </summary>
		protected virtual bool TryParse(string stringExpression, out string filterExpression, string matchingRegExp)
		{
			var flag = Regex.IsMatch(stringExpression, matchingRegExp);
			filterExpression = flag ? stringExpression : "";
			return flag;
		}

		/// <summary>
		/// Expects a string. Empty text skips the pattern check and clears FilterClause.
		/// </summary>
		public override void Set(object stringExpression)
		{
			var filterExpression = "";
			if (((string)stringExpression).Length == 0 || TryParse((string)stringExpression, out filterExpression))
			{
				FilterClause = filterExpression;
				return;
			}
			// Reset runs before the exception, and the rejected text is never assigned to
			// FilterClause.
			Reset();
			throw new ArgumentException(string.Format("Argument is not valid: '{0}'", stringExpression));
		}
	}
}
