// Stand-in for System.Data.OleDb.OleDbParameter (Mono has no working System.Data.OleDb).
using System.Data.Common;

namespace System.Data.OleDb
{
	public sealed class OleDbParameter : DbParameter, ICloneable
	{
		private OleDbType _oleDbType;

		public OleDbParameter()
		{
			ParameterName = "";
			SourceColumn = "";
			Direction = ParameterDirection.Input;
			SourceVersion = DataRowVersion.Current;
		}

		public OleDbParameter(string name, object value) : this()
		{
			ParameterName = name;
			Value = value;
		}

		public OleDbParameter(string name, OleDbType dataType, int size, string srcColumn) : this()
		{
			ParameterName = name;
			OleDbType = dataType;
			Size = size;
			SourceColumn = srcColumn;
		}

		/// <summary>Whether the type was given; otherwise it follows the value.</summary>
		internal bool IsTypeSet { get; private set; }

		public OleDbType OleDbType
		{
			get { return IsTypeSet ? _oleDbType : JetTypes.FromValue(Value); }
			set
			{
				_oleDbType = value;
				IsTypeSet = true;
			}
		}

		public override DbType DbType
		{
			get { return JetTypes.ToDbType(OleDbType); }
			set { OleDbType = JetTypes.FromDbType(value); }
		}

		public override void ResetDbType()
		{
			IsTypeSet = false;
		}

		public override ParameterDirection Direction { get; set; }

		public override bool IsNullable { get; set; }

		public override string ParameterName { get; set; }

		/// <summary>
		/// This stub stores a negative size as given, unlike System.Data.OleDb, whose
		/// OleDbParameter.Size setter throws an ArgumentException for a value below zero.
		/// </summary>
		public override int Size { get; set; }

		public override string SourceColumn { get; set; }

		public override bool SourceColumnNullMapping { get; set; }

		public override DataRowVersion SourceVersion { get; set; }

		public override object Value { get; set; }

		object ICloneable.Clone()
		{
			return MemberwiseClone();
		}

		public override string ToString()
		{
			return ParameterName;
		}
	}
}
