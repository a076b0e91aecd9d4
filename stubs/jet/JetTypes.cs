// Part of the stand-in for the Jet OLE DB provider (System.Data.OleDb over SQLite): the Jet data types.
// Maps a SQLite declared column type (read with the Jet DDL synonyms) to the OleDbType code, length and
// CLR type that Jet reports, and converts values between what SQLite stores and what Jet hands out.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace System.Data.OleDb
{
	internal static class JetTypes
	{
		/// <summary>Length reported for Memo and OLE Object columns (the Jet OLE DB values).</summary>
		internal const int MemoSize = 536870910, LongBinarySize = 1073741823;

		private static readonly Dictionary<string, OleDbType> DeclaredTypes = new Dictionary<string, OleDbType>(StringComparer.OrdinalIgnoreCase)
		{
			{ "INTEGER", OleDbType.Integer }, { "INT", OleDbType.Integer }, { "LONG", OleDbType.Integer }, { "INTEGER4", OleDbType.Integer },
			{ "COUNTER", OleDbType.Integer }, { "AUTOINCREMENT", OleDbType.Integer }, { "IDENTITY", OleDbType.Integer },
			{ "SMALLINT", OleDbType.SmallInt }, { "SHORT", OleDbType.SmallInt }, { "INTEGER2", OleDbType.SmallInt },
			// Jet reports Byte as UnsignedTinyInt (17), which WTOleDbDataProvider's type list lacks; TinyInt is the one it maps
			{ "TINYINT", OleDbType.TinyInt }, { "BYTE", OleDbType.TinyInt }, { "INTEGER1", OleDbType.TinyInt },
			{ "BIT", OleDbType.Boolean }, { "YESNO", OleDbType.Boolean }, { "LOGICAL", OleDbType.Boolean }, { "LOGICAL1", OleDbType.Boolean },
			{ "BOOLEAN", OleDbType.Boolean }, { "BOOL", OleDbType.Boolean },
			{ "REAL", OleDbType.Single }, { "SINGLE", OleDbType.Single }, { "FLOAT4", OleDbType.Single }, { "IEEESINGLE", OleDbType.Single },
			{ "FLOAT", OleDbType.Double }, { "DOUBLE", OleDbType.Double }, { "FLOAT8", OleDbType.Double }, { "IEEEDOUBLE", OleDbType.Double }, { "NUMBER", OleDbType.Double },
			{ "MONEY", OleDbType.Currency }, { "CURRENCY", OleDbType.Currency },
			// Jet reports Decimal as Numeric (131), which the provider's type list lacks; Decimal is the one it maps
			{ "DECIMAL", OleDbType.Decimal }, { "NUMERIC", OleDbType.Decimal }, { "DEC", OleDbType.Decimal },
			{ "DATETIME", OleDbType.Date }, { "DATE", OleDbType.Date }, { "TIME", OleDbType.Date }, { "TIMESTAMP", OleDbType.Date }, { "SMALLDATETIME", OleDbType.Date },
			{ "GUID", OleDbType.Guid }, { "UNIQUEIDENTIFIER", OleDbType.Guid },
			{ "CHAR", OleDbType.WChar }, { "CHARACTER", OleDbType.WChar }, { "VARCHAR", OleDbType.WChar }, { "NVARCHAR", OleDbType.WChar },
			{ "NCHAR", OleDbType.WChar }, { "STRING", OleDbType.WChar }, { "ALPHANUMERIC", OleDbType.WChar }, { "TEXT", OleDbType.WChar },
			{ "LONGTEXT", OleDbType.WChar }, { "LONGCHAR", OleDbType.WChar }, { "MEMO", OleDbType.WChar }, { "NOTE", OleDbType.WChar },
			{ "NTEXT", OleDbType.WChar }, { "CLOB", OleDbType.WChar },
			{ "BINARY", OleDbType.Binary }, { "VARBINARY", OleDbType.Binary }, { "IMAGE", OleDbType.Binary }, { "LONGBINARY", OleDbType.Binary },
			{ "GENERAL", OleDbType.Binary }, { "OLEOBJECT", OleDbType.Binary }, { "BLOB", OleDbType.Binary }
		};

		/// <summary>
		/// The Jet type of a declared column type such as "VARCHAR(50)", "LONG" or "INTEGER". length is the
		/// character or byte length of Text/Binary columns, 0 for Memo/OLE Object and for the other types.
		/// Unknown names follow SQLite's affinity rules.
		/// </summary>
		internal static OleDbType FromDeclared(string declared, out int length)
		{
			length = 0;
			declared = (declared ?? "").Trim();
			string name = declared;
			int paren = declared.IndexOf('(');
			if (paren >= 0)
			{
				name = declared.Substring(0, paren).Trim();
				string size = declared.Substring(paren + 1).TrimEnd(')', ' ').Split(',')[0];
				int.TryParse(size, NumberStyles.Integer, CultureInfo.InvariantCulture, out length);
			}
			name = name.Split(' ')[0];
			OleDbType type;
			if (!DeclaredTypes.TryGetValue(name, out type))
			{
				string upper = name.ToUpperInvariant();
				if (upper.Contains("INT")) type = OleDbType.Integer;
				else if (upper.Contains("CHAR") || upper.Contains("CLOB") || upper.Contains("TEXT")) type = OleDbType.WChar;
				else if (upper.Length == 0 || upper.Contains("BLOB")) type = OleDbType.Binary;
				else if (upper.Contains("REAL") || upper.Contains("FLOA") || upper.Contains("DOUB")) type = OleDbType.Double;
				else type = OleDbType.Decimal;
			}
			if (type == OleDbType.WChar && paren < 0)
			{
				string upper = name.ToUpperInvariant();
				// TEXT without a size is SQLite's plain text column: a Memo. CHAR/VARCHAR without a size are Text(255).
				length = (upper == "TEXT" || upper.StartsWith("LONG") || upper == "MEMO" || upper == "NOTE" || upper == "NTEXT" || upper == "CLOB") ? 0 : 255;
			}
			if (type != OleDbType.WChar && type != OleDbType.Binary)
			{
				length = 0;
			}
			return type;
		}

		internal static Type ClrType(OleDbType type)
		{
			switch (type)
			{
				case OleDbType.Integer: return typeof(int);
				case OleDbType.SmallInt: return typeof(short);
				case OleDbType.TinyInt: return typeof(byte);
				case OleDbType.Boolean: return typeof(bool);
				case OleDbType.Single: return typeof(float);
				case OleDbType.Double: return typeof(double);
				case OleDbType.Currency:
				case OleDbType.Decimal: return typeof(decimal);
				case OleDbType.Date: return typeof(DateTime);
				case OleDbType.Guid: return typeof(Guid);
				case OleDbType.Binary: return typeof(byte[]);
				default: return typeof(string);
			}
		}

		/// <summary>
		/// The CLR type of a result column: from its declared type, or for an expression from the type SQLite
		/// found in it. Jet has no 64-bit integers, so integer expressions are Int32.
		/// </summary>
		internal static Type ClrType(string declared, Type sqliteType)
		{
			if (!string.IsNullOrEmpty(declared))
			{
				int length;
				return ClrType(FromDeclared(declared, out length));
			}
			return sqliteType == typeof(long) ? typeof(int) : sqliteType;
		}

		/// <summary>The ColumnSize Jet reports in a reader's schema table.</summary>
		internal static int ColumnSize(OleDbType type, int length)
		{
			switch (type)
			{
				case OleDbType.WChar: return length > 0 ? length : MemoSize;
				case OleDbType.Binary: return length > 0 ? length : LongBinarySize;
				case OleDbType.TinyInt: return 1;
				case OleDbType.SmallInt:
				case OleDbType.Boolean: return 2;
				case OleDbType.Integer:
				case OleDbType.Single: return 4;
				case OleDbType.Decimal:
				case OleDbType.Guid: return 16;
				default: return 8;
			}
		}

		/// <summary>A value read from SQLite, as Jet would hand it out in a column of the given CLR type.</summary>
		internal static object ToClr(object value, Type type)
		{
			if (value == null || value is DBNull)
			{
				return DBNull.Value;
			}
			if (type == null || type == typeof(object))
			{
				if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
				{
					return (int)(long)value;
				}
				return value;
			}
			if (type.IsInstanceOfType(value))
			{
				return value;
			}
			CultureInfo inv = CultureInfo.InvariantCulture;
			if (type == typeof(bool))
			{
				string s = value as string;
				if (s != null)
				{
					bool b;
					return bool.TryParse(s, out b) ? b : Convert.ToDouble(s, inv) != 0;
				}
				return Convert.ToDouble(value, inv) != 0;
			}
			if (type == typeof(DateTime) && value is string)
			{
				return DateTime.Parse((string)value, inv, DateTimeStyles.AllowWhiteSpaces);
			}
			if (type == typeof(Guid))
			{
				return value is byte[] ? new Guid((byte[])value) : new Guid(Convert.ToString(value, inv));
			}
			if (type == typeof(string))
			{
				return value is byte[] ? Encoding.UTF8.GetString((byte[])value) : Convert.ToString(value, inv);
			}
			if (type == typeof(byte[]))
			{
				return Encoding.UTF8.GetBytes(Convert.ToString(value, inv));
			}
			return Convert.ChangeType(value, type, inv);
		}

		/// <summary>
		/// A parameter value as it is bound to SQLite. Jet stores True as -1, so booleans (and any value
		/// given for a Boolean parameter) become -1/0.
		/// </summary>
		internal static object ToSqlite(object value, OleDbType? type)
		{
			if (value == null || value is DBNull)
			{
				return DBNull.Value;
			}
			if (value is bool)
			{
				return (bool)value ? -1L : 0L;
			}
			if (type == OleDbType.Boolean && (value is IConvertible) && !(value is string))
			{
				return Convert.ToDouble(value, CultureInfo.InvariantCulture) != 0 ? -1L : 0L;
			}
			if (value is Enum)
			{
				return Convert.ToInt64(value, CultureInfo.InvariantCulture);
			}
			if (value is decimal || value is float)
			{
				return Convert.ToDouble(value, CultureInfo.InvariantCulture);
			}
			if (value is char)
			{
				return value.ToString();
			}
			return value;
		}

		/// <summary>The OleDbType a parameter takes from its value when none was set (as OleDbParameter does).</summary>
		internal static OleDbType FromValue(object value)
		{
			if (value is byte[]) return OleDbType.VarBinary;
			if (value is Guid) return OleDbType.Guid;
			switch (Convert.GetTypeCode(value))
			{
				case TypeCode.Boolean: return OleDbType.Boolean;
				case TypeCode.Byte: return OleDbType.UnsignedTinyInt;
				case TypeCode.SByte: return OleDbType.TinyInt;
				case TypeCode.Int16: return OleDbType.SmallInt;
				case TypeCode.Int32: return OleDbType.Integer;
				case TypeCode.Int64: return OleDbType.BigInt;
				case TypeCode.Single: return OleDbType.Single;
				case TypeCode.Double: return OleDbType.Double;
				case TypeCode.Decimal: return OleDbType.Decimal;
				case TypeCode.DateTime: return OleDbType.DBTimeStamp;
				case TypeCode.Empty:
				case TypeCode.DBNull: return OleDbType.Empty;
				default: return OleDbType.VarWChar;
			}
		}

		private static readonly DbType[] DbTypes = { DbType.AnsiString, DbType.Binary, DbType.Byte, DbType.Boolean, DbType.Currency, DbType.Date, DbType.DateTime, DbType.Decimal, DbType.Double, DbType.Guid, DbType.Int16, DbType.Int32, DbType.Int64, DbType.Object, DbType.SByte, DbType.Single, DbType.String, DbType.Time, DbType.AnsiStringFixedLength, DbType.StringFixedLength };
		private static readonly OleDbType[] OleDbTypes = { OleDbType.VarChar, OleDbType.VarBinary, OleDbType.UnsignedTinyInt, OleDbType.Boolean, OleDbType.Currency, OleDbType.DBDate, OleDbType.DBTimeStamp, OleDbType.Decimal, OleDbType.Double, OleDbType.Guid, OleDbType.SmallInt, OleDbType.Integer, OleDbType.BigInt, OleDbType.Variant, OleDbType.TinyInt, OleDbType.Single, OleDbType.VarWChar, OleDbType.DBTime, OleDbType.Char, OleDbType.WChar };

		/// <summary>The DbType/OleDbType correspondence of OleDbParameter.</summary>
		internal static OleDbType FromDbType(DbType dbType)
		{
			int i = Array.IndexOf(DbTypes, dbType);
			return i < 0 ? OleDbType.Variant : OleDbTypes[i];
		}

		internal static DbType ToDbType(OleDbType type)
		{
			switch (type)
			{
				case OleDbType.WChar: return DbType.StringFixedLength;
				case OleDbType.LongVarWChar:
				case OleDbType.BSTR: return DbType.String;
				case OleDbType.LongVarChar: return DbType.AnsiString;
				case OleDbType.Date: return DbType.DateTime;
				case OleDbType.Binary:
				case OleDbType.LongVarBinary: return DbType.Binary;
				case OleDbType.Numeric: return DbType.Decimal;
			}
			int i = Array.IndexOf(OleDbTypes, type);
			return i < 0 ? DbType.Object : DbTypes[i];
		}
	}
}
