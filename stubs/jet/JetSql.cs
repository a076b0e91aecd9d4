// Part of the stand-in for the Jet OLE DB provider (System.Data.OleDb over SQLite): the Jet SQL dialect.
// Rewrites the Jet SQL that SQLite does not take: SELECT TOP n, '+' and '&' on strings, UPDATE over a join,
// the parameter markers (bound by position, as OLE DB does), True/False, and the Jet functions whose names
// are SQLite keywords (Left, Right). The other Jet functions the code uses are registered in JetFunctions.
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace System.Data.OleDb
{
	internal static class JetSql
	{
		private enum Kind { Space, Word, Quoted, String, Number, Param, Symbol, Group }

		private sealed class Node
		{
			public Kind Kind;
			public string Text;
			public List<Node> Children;	// Group: the nodes between the parentheses

			public Node(Kind kind, string text)
			{
				Kind = kind;
				Text = text;
			}
		}

		/// <summary>Words that end an arithmetic expression.</summary>
		private static readonly HashSet<string> Breakers = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
		{
			"SELECT", "FROM", "WHERE", "AND", "OR", "NOT", "AS", "ON", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "FULL", "CROSS",
			"NATURAL", "GROUP", "BY", "ORDER", "HAVING", "UNION", "INTERSECT", "EXCEPT", "ALL", "DISTINCT", "TOP",
			"LIMIT", "OFFSET", "IN", "IS", "LIKE", "GLOB", "BETWEEN", "CASE", "WHEN", "THEN", "ELSE", "END", "ASC", "DESC", "INTO",
			"VALUES", "SET", "UPDATE", "DELETE", "INSERT", "EXISTS", "CREATE", "DROP", "VIEW", "TABLE", "ESCAPE", "COLLATE", "TEMP"
		};

		/// <summary>Jet functions whose names SQLite parses as keywords, and the names they are registered under.</summary>
		private static readonly Dictionary<string, string> KeywordFunctions = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Left", "jet_left" }, { "Right", "jet_right" }
		};

		/// <summary>
		/// Translates one Jet statement. Its parameter markers (? and @name; a name used twice is one
		/// parameter) become @p0, @p1 ... in order of first appearance, and parameterCount tells how many.
		/// With tempViews (a connection with attached linked tables), CREATE VIEW makes a TEMP view, since a
		/// view stored in the file cannot see the attached tables.
		/// </summary>
		internal static string Translate(string sql, bool tempViews, out int parameterCount)
		{
			int pos = 0;
			List<Node> nodes = Parse(sql ?? "", ref pos, true);
			var parameters = new List<string>();
			Rewrite(nodes, parameters, tempViews);
			RewriteUpdateJoin(nodes);
			parameterCount = parameters.Count;
			var sb = new StringBuilder();
			Write(nodes, sb);
			return sb.ToString();
		}

		#region Parsing

		/// <summary>The nodes up to the ')' that closes the group (or the end); a stray ')' at the top stays a symbol.</summary>
		private static List<Node> Parse(string sql, ref int pos, bool top)
		{
			var nodes = new List<Node>();
			while (pos < sql.Length)
			{
				char c = sql[pos];
				int start = pos;
				if (c == ')' && !top)
				{
					pos++;
					return nodes;
				}
				if (c == '(')
				{
					pos++;
					nodes.Add(new Node(Kind.Group, null) { Children = Parse(sql, ref pos, false) });
					continue;
				}
				if (char.IsWhiteSpace(c))
				{
					while (pos < sql.Length && char.IsWhiteSpace(sql[pos])) pos++;
					nodes.Add(new Node(Kind.Space, sql.Substring(start, pos - start)));
				}
				else if (c == '\'')
				{
					pos++;
					while (pos < sql.Length && (sql[pos] != '\'' || (pos + 1 < sql.Length && sql[pos + 1] == '\'')))
					{
						pos += sql[pos] == '\'' ? 2 : 1;
					}
					pos = Math.Min(pos + 1, sql.Length);
					nodes.Add(new Node(Kind.String, sql.Substring(start, pos - start)));
				}
				else if (c == '[' || c == '"' || c == '`')
				{
					char close = c == '[' ? ']' : c;
					int end = sql.IndexOf(close, pos + 1);
					pos = end < 0 ? sql.Length : end + 1;
					nodes.Add(new Node(Kind.Quoted, sql.Substring(start, pos - start)));
				}
				else if (char.IsDigit(c) || (c == '.' && pos + 1 < sql.Length && char.IsDigit(sql[pos + 1])))
				{
					while (pos < sql.Length && (char.IsLetterOrDigit(sql[pos]) || sql[pos] == '.' ||
						((sql[pos] == '+' || sql[pos] == '-') && (sql[pos - 1] == 'e' || sql[pos - 1] == 'E'))))
					{
						pos++;
					}
					nodes.Add(new Node(Kind.Number, sql.Substring(start, pos - start)));
				}
				else if (char.IsLetter(c) || c == '_')
				{
					pos++;
					while (pos < sql.Length && (char.IsLetterOrDigit(sql[pos]) || sql[pos] == '_')) pos++;
					nodes.Add(new Node(Kind.Word, sql.Substring(start, pos - start)));
				}
				else if (c == '@' || c == '?')
				{
					pos++;
					if (c == '@')
					{
						while (pos < sql.Length && (char.IsLetterOrDigit(sql[pos]) || sql[pos] == '_')) pos++;
					}
					nodes.Add(new Node(Kind.Param, sql.Substring(start, pos - start)));
				}
				else
				{
					pos++;
					if (pos < sql.Length)
					{
						string two = sql.Substring(start, 2);
						if (two == "<>" || two == "<=" || two == ">=" || two == "!=" || two == "||" || two == "==")
						{
							pos++;
						}
					}
					nodes.Add(new Node(Kind.Symbol, sql.Substring(start, pos - start)));
				}
			}
			return nodes;
		}

		private static void Write(List<Node> nodes, StringBuilder sb)
		{
			foreach (Node n in nodes)
			{
				if (n.Kind == Kind.Group)
				{
					sb.Append('(');
					Write(n.Children, sb);
					sb.Append(')');
				}
				else
				{
					sb.Append(n.Text);
				}
			}
		}

		#endregion

		#region Rewriting

		private static void Rewrite(List<Node> nodes, List<string> parameters, bool tempViews)
		{
			for (int i = 0; i < nodes.Count; i++)
			{
				Node n = nodes[i];
				switch (n.Kind)
				{
					case Kind.Group:
						Rewrite(n.Children, parameters, tempViews);
						break;
					case Kind.Param:
						string key = n.Text == "?" ? "?" + parameters.Count : n.Text.ToUpperInvariant();
						int index = parameters.IndexOf(key);
						if (index < 0)
						{
							parameters.Add(key);
							index = parameters.Count - 1;
						}
						n.Text = "@p" + index;
						break;
					case Kind.Word:
						string upper = n.Text.ToUpperInvariant();
						if (upper == "TRUE")
						{
							n.Text = "-1";
						}
						else if (upper == "FALSE")
						{
							n.Text = "0";
						}
						else if (KeywordFunctions.ContainsKey(n.Text) && NextKind(nodes, i) == Kind.Group)
						{
							n.Text = KeywordFunctions[n.Text];
						}
						else if (upper == "SELECT")
						{
							MoveTopToLimit(nodes, i);
						}
						else if (upper == "CREATE" && tempViews && NextWord(nodes, i) == "VIEW")
						{
							n.Text = "CREATE TEMP";
						}
						break;
				}
			}
			RewritePlus(nodes);
		}

		private static int NextIndex(List<Node> nodes, int i)
		{
			for (i++; i < nodes.Count && nodes[i].Kind == Kind.Space; i++) { }
			return i;
		}

		private static Kind? NextKind(List<Node> nodes, int i)
		{
			i = NextIndex(nodes, i);
			return i < nodes.Count ? nodes[i].Kind : (Kind?)null;
		}

		private static string NextWord(List<Node> nodes, int i)
		{
			i = NextIndex(nodes, i);
			return i < nodes.Count && nodes[i].Kind == Kind.Word ? nodes[i].Text.ToUpperInvariant() : null;
		}

		/// <summary>
		/// SELECT [DISTINCT|ALL] TOP n ... becomes SELECT ... LIMIT n, the LIMIT going at the end of that
		/// SELECT: the closing parenthesis of its subquery, the ';' or the end of the text.
		/// </summary>
		private static void MoveTopToLimit(List<Node> nodes, int select)
		{
			int i = NextIndex(nodes, select);
			string word = NextWord(nodes, select);
			if (word == "DISTINCT" || word == "ALL")
			{
				word = NextWord(nodes, i);
				i = NextIndex(nodes, i);
			}
			if (word != "TOP")
			{
				return;
			}
			int number = NextIndex(nodes, i);
			if (number >= nodes.Count || nodes[number].Kind != Kind.Number)
			{
				return;
			}
			string limit = nodes[number].Text;
			nodes.RemoveRange(i, NextIndex(nodes, number) - i);
			int end = i;
			while (end < nodes.Count && !(nodes[end].Kind == Kind.Symbol && nodes[end].Text == ";"))
			{
				end++;
			}
			while (end > i && nodes[end - 1].Kind == Kind.Space)
			{
				end--;
			}
			nodes.Insert(end, new Node(Kind.Symbol, " LIMIT " + limit));
		}

		private static bool IsOperand(Node n)
		{
			return n.Kind == Kind.Group || n.Kind == Kind.Quoted || n.Kind == Kind.String || n.Kind == Kind.Number || n.Kind == Kind.Param
				|| (n.Kind == Kind.Word && !Breakers.Contains(n.Text));
		}

		private static bool IsSymbol(Node n, string text)
		{
			return n.Kind == Kind.Symbol && n.Text == text;
		}

		private static bool IsArithmetic(Node n)
		{
			return n.Kind == Kind.Symbol && (n.Text == "+" || n.Text == "-" || n.Text == "*" || n.Text == "/" || n.Text == "%" || n.Text == "." || n.Text == "||" || n.Text == "&");
		}

		/// <summary>
		/// Jet's '+' also joins strings, SQLite's only adds numbers; Jet's '&amp;' joins strings, SQLite's is
		/// a bitwise and. In each expression, a &amp; b becomes jetconcat(a, b) and a binary a + b becomes
		/// jetadd(a, b), which do what Jet does (see JetFunctions). '&amp;' binds less tightly than '+' and '-'.
		/// </summary>
		private static void RewritePlus(List<Node> nodes)
		{
			int i = 0;
			while (i < nodes.Count)
			{
				if (!(IsOperand(nodes[i]) || IsArithmetic(nodes[i])))
				{
					i++;
					continue;
				}
				int start = i, end = i;
				while (end < nodes.Count && (nodes[end].Kind == Kind.Space || IsOperand(nodes[end]) || IsArithmetic(nodes[end])))
				{
					end++;
				}
				while (end > start && nodes[end - 1].Kind == Kind.Space)
				{
					end--;
				}
				var segments = new List<string>();
				bool rewritten = false;
				int from = start;
				for (int k = start; k <= end; k++)
				{
					if (k == end || IsSymbol(nodes[k], "&"))
					{
						string segment = Sum(nodes, from, k);
						rewritten |= segment != null;
						segments.Add(segment ?? Text(nodes, from, k));
						from = k + 1;
					}
				}
				if (rewritten || segments.Count > 1)
				{
					string expr = segments[0];
					for (int k = 1; k < segments.Count; k++)
					{
						expr = "jetconcat(" + expr + ", " + segments[k] + ")";
					}
					nodes.RemoveRange(start, end - start);
					nodes.Insert(start, new Node(Kind.Word, expr));
					end = start + 1;
				}
				i = Math.Max(end, start + 1);
			}
		}

		/// <summary>nodes[start, end) with each binary '+' made a jetadd call; null if it has none.</summary>
		private static string Sum(List<Node> nodes, int start, int end)
		{
			var terms = new List<string>();
			var ops = new List<string>();
			var term = new StringBuilder();
			Node previous = null;
			for (int k = start; k < end; k++)
			{
				Node n = nodes[k];
				if ((IsSymbol(n, "+") || IsSymbol(n, "-")) && previous != null && IsOperand(previous))
				{
					terms.Add(term.ToString().Trim());
					ops.Add(n.Text);
					term.Clear();
				}
				else
				{
					Write(new List<Node> { n }, term);
				}
				if (n.Kind != Kind.Space)
				{
					previous = n;
				}
			}
			terms.Add(term.ToString().Trim());
			if (!ops.Contains("+"))
			{
				return null;
			}
			string expr = terms[0];
			for (int k = 0; k < ops.Count; k++)
			{
				expr = ops[k] == "+" ? "jetadd(" + expr + ", " + terms[k + 1] + ")" : expr + " - " + terms[k + 1];
			}
			return expr;
		}

		/// <summary>Each reference to the table in a join becomes (SELECT rowid AS jet_rowid, * FROM table) AS table.</summary>
		private static void ExposeRowid(List<Node> nodes, string table)
		{
			for (int k = 0; k < nodes.Count; k++)
			{
				Node n = nodes[k];
				if (n.Kind == Kind.Group)
				{
					ExposeRowid(n.Children, table);
				}
				else if ((n.Kind == Kind.Word || n.Kind == Kind.Quoted) && n.Text.Equals(table, StringComparison.OrdinalIgnoreCase)
					&& (k == 0 || !IsSymbol(nodes[k - 1], ".")) && (k + 1 == nodes.Count || !IsSymbol(nodes[k + 1], ".")))
				{
					n.Text = "(SELECT rowid AS jet_rowid, * FROM " + n.Text + ") AS " + n.Text;
				}
			}
		}

		private static string Text(List<Node> nodes, int start, int end)
		{
			var sb = new StringBuilder();
			Write(nodes.GetRange(start, end - start), sb);
			return sb.ToString().Trim();
		}

		/// <summary>
		/// Jet's UPDATE over a join, "UPDATE a INNER JOIN b ON ... SET b.x = v WHERE c", which SQLite lacks,
		/// becomes "UPDATE b SET x = v WHERE rowid IN (SELECT b.jet_rowid FROM a INNER JOIN (SELECT rowid AS
		/// jet_rowid, * FROM b) AS b ON ... WHERE c)": the table updated is the one the first SET column is
		/// qualified with (not an alias).
		/// </summary>
		private static void RewriteUpdateJoin(List<Node> nodes)
		{
			int update = NextIndex(nodes, -1);
			if (update >= nodes.Count || !nodes[update].Text.Equals("UPDATE", StringComparison.OrdinalIgnoreCase))
			{
				return;
			}
			Func<string, int, int> find = (word, at) => nodes.FindIndex(at, n => n.Kind == Kind.Word && n.Text.Equals(word, StringComparison.OrdinalIgnoreCase));
			int set = find("SET", update);
			if (set < 0 || !nodes.GetRange(update, set - update).Any(n => n.Kind == Kind.Group || n.Text.Equals("JOIN", StringComparison.OrdinalIgnoreCase)))
			{
				return;
			}
			int where = find("WHERE", set);
			int end = nodes.FindIndex(set, n => IsSymbol(n, ";"));
			end = end < 0 ? nodes.Count : end;
			where = where < 0 || where > end ? end : where;
			// the assignments, their columns unqualified; the target is the first qualifier
			string target = null;
			var assignments = new StringBuilder();
			bool left = true;
			for (int k = set + 1; k < where; k++)
			{
				Node n = nodes[k];
				if (left && (n.Kind == Kind.Word || n.Kind == Kind.Quoted) && k + 2 < where && IsSymbol(nodes[k + 1], "."))
				{
					target = target ?? n.Text;
					k++;
					continue;
				}
				left = IsSymbol(n, ",") || (left && !IsSymbol(n, "="));
				Write(new List<Node> { n }, assignments);
			}
			if (target == null)
			{
				return;
			}
			// SQLite does not show a rowid through a parenthesised join, so the target carries it as a column
			List<Node> join = nodes.GetRange(update + 1, set - update - 1);
			ExposeRowid(join, target);
			var from = new StringBuilder();
			Write(join, from);
			string sql = "UPDATE " + target + " SET " + assignments.ToString().Trim() + " WHERE rowid IN (SELECT " + target + ".jet_rowid FROM "
				+ from.ToString().Trim() + (where < end ? " " + Text(nodes, where, end) : "") + ")";
			nodes.RemoveRange(update, end - update);
			nodes.Insert(update, new Node(Kind.Word, sql));
		}

		#endregion
	}
}
