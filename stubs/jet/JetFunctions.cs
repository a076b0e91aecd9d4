// Part of the stand-in for the Jet OLE DB provider (System.Data.OleDb over SQLite): the Jet functions.
// The Jet functions that the code's SQL uses and SQLite lacks (Len, Mid, Left, Right, UCase, IsNumeric, Val,
// CLng, Rnd), registered as SQLite functions, and jetadd and jetconcat, Jet's '+' and '&' (JetSql rewrites
// the operators into them). IIf, Max, Min, Count and Sum are SQLite's own and behave as Jet's.
using System.Globalization;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	internal static class JetFunctions
	{
		/// <summary>Registers the functions for every SQLite connection opened afterwards (once, from OleDbConnection).</summary>
		internal static void Register()
		{
			foreach (Type t in typeof(JetFunctions).GetNestedTypes(Reflection.BindingFlags.NonPublic))
			{
				SqliteFunction.RegisterFunction(t);
			}
		}

		private static bool IsNull(object value)
		{
			return value == null || value is DBNull;
		}

		private static string Str(object value)
		{
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		private static bool TryNumber(object value, out double number)
		{
			if (value is long || value is double)
			{
				number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
				return true;
			}
			return double.TryParse(Str(value), NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		}

		/// <summary>
		/// Jet's '+': Null if either side is Null, two strings are joined, otherwise the sides are added as
		/// numbers (a string that reads as a number counts as one). Whole numbers stay whole.
		/// </summary>
		[SqliteFunction(Name = "jetadd", Arguments = 2, FuncType = FunctionType.Scalar)]
		private sealed class JetAdd : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				object a = args[0], b = args[1];
				if (IsNull(a) || IsNull(b))
				{
					return DBNull.Value;
				}
				if (a is string && b is string)
				{
					return (string)a + (string)b;
				}
				if (a is long && b is long)
				{
					return (long)a + (long)b;
				}
				double x, y;
				if (TryNumber(a, out x) && TryNumber(b, out y))
				{
					return x + y;
				}
				return Str(a) + Str(b);
			}
		}

		/// <summary>Jet's '&amp;': joins the two sides as strings, Null counting as ""; Null only if both are Null.</summary>
		[SqliteFunction(Name = "jetconcat", Arguments = 2, FuncType = FunctionType.Scalar)]
		private sealed class JetConcat : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (IsNull(args[0]) && IsNull(args[1]))
				{
					return DBNull.Value;
				}
				return (IsNull(args[0]) ? "" : Str(args[0])) + (IsNull(args[1]) ? "" : Str(args[1]));
			}
		}

		/// <summary>Len(s): the number of characters; a binary value counts as 2-byte characters, as in Jet.</summary>
		[SqliteFunction(Name = "len", Arguments = 1, FuncType = FunctionType.Scalar)]
		private sealed class Len : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (IsNull(args[0])) return DBNull.Value;
				return args[0] is byte[] ? (((byte[])args[0]).Length + 1) / 2 : Str(args[0]).Length;
			}
		}

		/// <summary>Mid(s, start [, length]), start counted from 1.</summary>
		[SqliteFunction(Name = "mid", Arguments = -1, FuncType = FunctionType.Scalar)]
		private sealed class Mid : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (IsNull(args[0])) return DBNull.Value;
				string s = Str(args[0]);
				int start = Math.Min(Math.Max(Convert.ToInt32(args[1]) - 1, 0), s.Length);
				int length = args.Length > 2 ? Math.Min(Convert.ToInt32(args[2]), s.Length - start) : s.Length - start;
				return s.Substring(start, length);
			}
		}

		[SqliteFunction(Name = "jet_left", Arguments = 2, FuncType = FunctionType.Scalar)]
		private sealed class Left : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (IsNull(args[0])) return DBNull.Value;
				string s = Str(args[0]);
				return s.Substring(0, Math.Min(Convert.ToInt32(args[1]), s.Length));
			}
		}

		[SqliteFunction(Name = "jet_right", Arguments = 2, FuncType = FunctionType.Scalar)]
		private sealed class Right : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (IsNull(args[0])) return DBNull.Value;
				string s = Str(args[0]);
				int n = Math.Min(Convert.ToInt32(args[1]), s.Length);
				return s.Substring(s.Length - n);
			}
		}

		[SqliteFunction(Name = "ucase", Arguments = 1, FuncType = FunctionType.Scalar)]
		private sealed class UCase : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				return IsNull(args[0]) ? (object)DBNull.Value : Str(args[0]).ToUpper(CultureInfo.CurrentCulture);
			}
		}

		[SqliteFunction(Name = "isnumeric", Arguments = 1, FuncType = FunctionType.Scalar)]
		private sealed class IsNumeric : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				double d;
				return !IsNull(args[0]) && TryNumber(args[0], out d) ? -1L : 0L;
			}
		}

		/// <summary>Val(s): the number at the start of s, 0 if there is none.</summary>
		[SqliteFunction(Name = "val", Arguments = 1, FuncType = FunctionType.Scalar)]
		private sealed class Val : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				if (IsNull(args[0])) return DBNull.Value;
				Match m = Regex.Match(Str(args[0]).Replace(" ", ""), @"^[+-]?(\d+\.?\d*|\.\d+)([eE][+-]?\d+)?");
				return m.Success ? double.Parse(m.Value, CultureInfo.InvariantCulture) : 0d;
			}
		}

		/// <summary>CLng rounds half to even, as Jet does.</summary>
		[SqliteFunction(Name = "clng", Arguments = 1, FuncType = FunctionType.Scalar)]
		private sealed class CLng : SqliteFunction
		{
			public override object Invoke(object[] args)
			{
				return IsNull(args[0]) ? (object)DBNull.Value : (long)Convert.ToInt32(args[0], CultureInfo.InvariantCulture);
			}
		}

		/// <summary>Rnd([seed]): a random number in [0, 1), new on every row.</summary>
		[SqliteFunction(Name = "rnd", Arguments = -1, FuncType = FunctionType.Scalar)]
		private sealed class Rnd : SqliteFunction
		{
			private static readonly Random Random = new Random();

			public override object Invoke(object[] args)
			{
				lock (Random)
				{
					return Random.NextDouble();
				}
			}
		}
	}
}
