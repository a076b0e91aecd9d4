// Stand-in for System.Data.OleDb.OleDbDataReader with the Jet provider (Mono has no working OleDb).
// Reads a SQLite result and hands the values out with the types Jet gives them (JetTypes): Long is
// Int32, Single is float, Yes/No is bool, and so on; a field name taken from two tables is Table.Field.
using System.Collections;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
	public sealed class OleDbDataReader : DbDataReader
	{
		private readonly SqliteDataReader _reader;
		private readonly SqliteCommand _command;
		private readonly OleDbConnection _closeConnection;
		private Type[] _types;
		private string[] _names;

		internal OleDbDataReader(SqliteDataReader reader, SqliteCommand command, OleDbConnection closeConnection)
		{
			_reader = reader;
			_command = command;
			_closeConnection = closeConnection;
			ReadTypes();
		}

		/// <summary>
		/// The column types, and the names: as Jet does, a field name that comes twice (from two tables) is
		/// given as Table.Field.
		/// </summary>
		private void ReadTypes()
		{
			int count = _reader.FieldCount;
			_types = new Type[count];
			_names = new string[count];
			for (int i = 0; i < count; i++)
			{
				_types[i] = JetTypes.ClrType(_reader.GetDataTypeName(i), _reader.GetFieldType(i));
				_names[i] = System.Text.RegularExpressions.Regex.Replace(_reader.GetName(i), ":[0-9]+$", ""); // SQLite numbers repeated names
			}
			string[] names = (string[])_names.Clone();
			DataTable schema = null;
			for (int i = 0; i < count; i++)
			{
				string name = names[i];
				if (Array.FindAll(names, n => n.Equals(name, StringComparison.OrdinalIgnoreCase)).Length > 1)
				{
					schema = schema ?? _reader.GetSchemaTable();
					string table = Convert.ToString(schema.Rows[i]["BaseTableName"]);
					if (table.Length > 0)
					{
						_names[i] = table + "." + name;
					}
				}
			}
		}

		public override int FieldCount
		{
			get { return _reader.FieldCount; }
		}

		public override bool HasRows
		{
			get { return _reader.HasRows; }
		}

		public override bool IsClosed
		{
			get { return _reader.IsClosed; }
		}

		public override int RecordsAffected
		{
			get { return _reader.RecordsAffected; }
		}

		public override int Depth
		{
			get { return 0; }
		}

		public override object this[int ordinal]
		{
			get { return GetValue(ordinal); }
		}

		public override object this[string name]
		{
			get { return GetValue(GetOrdinal(name)); }
		}

		public override bool Read()
		{
			try
			{
				return _reader.Read();
			}
			catch (SqliteException ex)
			{
				throw OleDbException.From(ex);
			}
		}

		public override bool NextResult()
		{
			// A SQLite error here comes out as SqliteException, unlike Read, which wraps it; the
			// real class throws OleDbException for provider errors.
			bool next = _reader.NextResult();
			if (next)
			{
				ReadTypes();
			}
			return next;
		}

		public override void Close()
		{
			if (!_reader.IsClosed)
			{
				_reader.Close();
				_command.Dispose();
				if (_closeConnection != null)
				{
					_closeConnection.Close();
				}
			}
		}

		public override string GetName(int ordinal)
		{
			return _names[ordinal];
		}

		public override int GetOrdinal(string name)
		{
			int ordinal = Array.FindIndex(_names, n => n.Equals(name, StringComparison.OrdinalIgnoreCase));
			if (ordinal < 0)
			{
				throw new IndexOutOfRangeException(name);
			}
			return ordinal;
		}

		public override string GetDataTypeName(int ordinal)
		{
			return _reader.GetDataTypeName(ordinal);
		}

		public override Type GetFieldType(int ordinal)
		{
			return _types[ordinal];
		}

		public override object GetValue(int ordinal)
		{
			return JetTypes.ToClr(_reader.GetValue(ordinal), _types[ordinal]);
		}

		public override int GetValues(object[] values)
		{
			int n = Math.Min(values.Length, FieldCount);
			for (int i = 0; i < n; i++)
			{
				values[i] = GetValue(i);
			}
			return n;
		}

		public override bool IsDBNull(int ordinal)
		{
			return _reader.IsDBNull(ordinal);
		}

		public override bool GetBoolean(int ordinal) { return (bool)JetTypes.ToClr(GetValue(ordinal), typeof(bool)); }
		public override byte GetByte(int ordinal) { return (byte)JetTypes.ToClr(GetValue(ordinal), typeof(byte)); }
		public override char GetChar(int ordinal) { return GetString(ordinal)[0]; }
		public override DateTime GetDateTime(int ordinal) { return (DateTime)JetTypes.ToClr(GetValue(ordinal), typeof(DateTime)); }
		public override decimal GetDecimal(int ordinal) { return (decimal)JetTypes.ToClr(GetValue(ordinal), typeof(decimal)); }
		public override double GetDouble(int ordinal) { return (double)JetTypes.ToClr(GetValue(ordinal), typeof(double)); }
		public override float GetFloat(int ordinal) { return (float)JetTypes.ToClr(GetValue(ordinal), typeof(float)); }
		public override Guid GetGuid(int ordinal) { return (Guid)JetTypes.ToClr(GetValue(ordinal), typeof(Guid)); }
		public override short GetInt16(int ordinal) { return (short)JetTypes.ToClr(GetValue(ordinal), typeof(short)); }
		public override int GetInt32(int ordinal) { return (int)JetTypes.ToClr(GetValue(ordinal), typeof(int)); }
		public override long GetInt64(int ordinal) { return (long)JetTypes.ToClr(GetValue(ordinal), typeof(long)); }
		public override string GetString(int ordinal) { return (string)JetTypes.ToClr(GetValue(ordinal), typeof(string)); }

		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length)
		{
			var data = (byte[])JetTypes.ToClr(GetValue(ordinal), typeof(byte[]));
			if (buffer == null)
			{
				return data.Length;
			}
			int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
			Array.Copy(data, dataOffset, buffer, bufferOffset, n);
			return n;
		}

		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length)
		{
			string data = GetString(ordinal);
			if (buffer == null)
			{
				return data.Length;
			}
			int n = (int)Math.Max(0, Math.Min(length, data.Length - dataOffset));
			data.CopyTo((int)dataOffset, buffer, bufferOffset, n);
			return n;
		}

		public override IEnumerator GetEnumerator()
		{
			return new DbEnumerator(this);
		}

		/// <summary>SQLite's schema table, with the Jet types and sizes of the columns.</summary>
		public override DataTable GetSchemaTable()
		{
			DataTable schema = _reader.GetSchemaTable();
			if (schema == null)
			{
				return null;
			}
			foreach (DataRow row in schema.Rows)
			{
				int i = Convert.ToInt32(row["ColumnOrdinal"]);
				row["DataType"] = _types[i];
				string declared = _reader.GetDataTypeName(i);
				if (!string.IsNullOrEmpty(declared))
				{
					int length;
					OleDbType type = JetTypes.FromDeclared(declared, out length);
					row["ProviderType"] = (int)type;
					row["ColumnSize"] = JetTypes.ColumnSize(type, length);
					row["IsLong"] = (type == OleDbType.WChar || type == OleDbType.Binary) && length == 0;
				}
			}
			schema.AcceptChanges();
			return schema;
		}
	}
}
