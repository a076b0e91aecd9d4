/*
 * Maps entity properties to table columns through a per-type meta descriptor, and lets each entity
 * load, insert, update and delete itself through a data provider. WTDataBound finds its descriptor
 * type from the DBMetaDescriptor attribute and keeps one descriptor per CLR type in a static
 * cache. Property values travel between the entity and command parameters or DataRows through the
 * descriptor's ORMProperties and DBFields maps. A Changed flag is set by property-change events
 * and cleared after a successful load or write. Subclasses change key handling, and the list
 * classes load whole sets of entities, optionally filtered by a parent id column.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using GalviDex.DataProviders;
using System.ComponentModel;
using GalviDex.Tools;
using System.Windows.Forms;

using static GalviDex.Base.WTDataProvider;

namespace GalviDex.Base
{
	#region WToolConstantsDB providers
	/// <summary>
	/// GetDBMetaInstance reads this attribute, including inherited ones, and requires exactly one
	/// match; zero or several matches raise WTDataBoundException.
	/// </summary>
	[DBMetaDescriptor(typeof(WTDataBoundMetaDescriptor))]
	   public class WTDataBound : BindableObject, IWTDataBound, IEvaluatableEntity
	{
		#region Public members
		/// <summary>
		/// Returns the application-wide provider, no matter which provider a given instance holds
		/// in WTDP.
		/// </summary>
		public static WTDataProvider GetWTDataProvider()
		{
			return GalviDex.Base.WTApplication.WTDP;
		}

		private WTDataProvider _WTDP;
		/// <summary>
		/// Setting a provider only drops the cached reference; the shared per-type descriptor keeps
		/// its own provider unless that provider is null (see GetDBMeta).
		/// </summary>
		public WTDataProvider WTDP
		{
			get { return _WTDP; }
			set
			{
				_WTDP = value;
				_DBMeta = null;	// recreate/refresh DBMeta when WTDP changes
			}
		}

		public virtual string TableName
		{
			get { return DBMeta.TableName; }
			protected set { DBMeta.TableName = value; }
		}

		public virtual string KeyName
		{
			get { return DBMeta.KeyName; }
			protected set { DBMeta.KeyName = value; }
		}

		/// <summary>
		/// These commands are prepared by the descriptor; the Assign*Parameters methods fill their
		/// parameters before each execution.
		/// </summary>
		protected virtual System.Data.Common.DbCommand SelectCommand => DBMeta.SelectCommand;

		protected virtual System.Data.Common.DbCommand UpdateCommand => DBMeta.UpdateCommand;

		protected virtual System.Data.Common.DbCommand DeleteCommand => DBMeta.DeleteCommand;

		protected virtual System.Data.Common.DbCommand InsertCommand => DBMeta.InsertCommand;

		#region State
		private System.Data.DataRowState _State;
		/// <summary>
		/// Moving to Unchanged empties ChangedProperties, so a freshly loaded or saved entity
		/// reports no changed property names.
		/// </summary>
		private System.Data.DataRowState State { get { return _State; }
			set {
				_State = value;
				if (_State == System.Data.DataRowState.Unchanged) {
					ChangedProperties.Clear();
				}
			}
		}
		/// <summary>
		/// Alias that reads and writes Changed, so it is true while the entity has unsaved changes.
		/// </summary>
		public bool empty { get { return Changed; } set { Changed = value; } }	// legacy issue
		/// <summary>
		/// True for Modified or Added; setting true always gives Modified, never Added, and setting
		/// false gives Unchanged and clears the change list.
		/// </summary>
		public bool Changed { get { return (State == System.Data.DataRowState.Modified | State == System.Data.DataRowState.Added); } set { if (value) { State = System.Data.DataRowState.Modified; return; }
				State = System.Data.DataRowState.Unchanged;
				ChangedProperties.Clear();
			}
		}

		/// <summary>
		/// Property names collected from PropertyChanged since the last reset; a property raised
		/// twice is listed twice.
		/// </summary>
		private List<string> ChangedProperties { get; set; }
		/// <summary>
		/// Subscribed at the end of the constructor; every change event marks the entity Modified
		/// and records the property name.
		/// </summary>
		private void WTDataBound_PropertyChanged(object sender, PropertyChangedEventArgs e) {
			Changed = true;
			ChangedProperties.Add(e.PropertyName);
		}
		#endregion State

		public string EntityName {
			get;
			protected set;
		}

		public long RecordCount() { return Convert.ToInt64(WTDP.GetAllRecordsCount(TableName)); }

		#endregion Public members

		#region Constructors
		/// <summary>
		/// Order matters: the provider must be set before ClearContent reads DBMeta, the list must
		/// exist before it is used, and the handler is attached last, so the defaults written by
		/// ClearContent are not recorded as changes even though Changed starts true.
		/// </summary>
		protected WTDataBound(WTDataProvider wtdp = null)
		{
			_WTDP = wtdp ?? WTDataProvider.GetDefaultInstance();
			ChangedProperties = new List<string>();
			ClearContent();
			Changed = true;
			PropertyChanged += WTDataBound_PropertyChanged;
		}
		#endregion Constructors

		#region DBMeta resolvers
		private WTDataBoundMetaDescriptor _DBMeta;
		/// <summary>
		/// Resolves lazily, and again when the held descriptor has no provider but the entity now
		/// has one.
		/// </summary>
		public WTDataBoundMetaDescriptor DBMeta
		{
			get {
				if (_DBMeta == null || (_DBMeta.WTDP == null && WTDP != null)) {	// DBMeta gets recreated as soon as WTDP becomes not null
					_DBMeta = GetDBMeta(GetType(), WTDP);
				}

				return _DBMeta;
			}
			set { _DBMeta = value; }
		}

		/// <summary>
		/// Creates the descriptor through Activator, passing the provider as the single constructor
		/// argument.
		/// </summary>
		private static WTDataBoundMetaDescriptor GetDBMetaInstance(Type wtdbType, WTDataProvider wtdp = null)
		{
			var attributes = wtdbType.GetCustomAttributes(typeof(DBMetaDescriptor), true);
			if (attributes.Length == 1 && attributes[0] is DBMetaDescriptor attrib) {
				return (WTDataBoundMetaDescriptor)Activator.CreateInstance(attrib.DBMetaType, wtdp);
			}
			else throw new WTDataBoundException(string.Format("Error! Missing DBMetaDescriptor for {0}", wtdbType.Name));
		}

		private static readonly Logger log = LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, LogDestination.None, "%date %exacttime [%pid-%thread] %level %class - %message", null);

		/// <summary>
		/// Shared by all entity types and keyed by CLR type, so every instance of a type receives
		/// the same descriptor from GetDBMeta.
		/// </summary>
		private static readonly WTDataBoundMetaCache DBMetaCache = new WTDataBoundMetaCache();

		/// <summary>
		/// The first request for a type creates, initializes and registers a descriptor. Later
		/// requests return the cached one and only fill in its provider when that is null, so a
		/// different provider passed later is ignored. The default provider is used when none is
		/// given.
		/// </summary>
		public static WTDataBoundMetaDescriptor GetDBMeta(Type wtdbType, WTDataProvider wtdp = null)
		{
			WTDataBoundMetaDescriptor metaDescriptor;

			if (DBMetaCache.ContainsKey(wtdbType))
			{
				metaDescriptor = DBMetaCache[wtdbType];
				if (metaDescriptor.WTDP == null) {
					metaDescriptor.WTDP = wtdp ?? WTDataProvider.GetDefaultInstance();
				}
			}
			else {
				metaDescriptor = GetDBMetaInstance(wtdbType, wtdp ?? WTDataProvider.GetDefaultInstance());
				metaDescriptor.Initialize(wtdbType);
				DBMetaCache.Register(wtdbType, metaDescriptor);
			}
			return metaDescriptor;
		}

		/// <summary>
		/// Passes a null provider, so the default instance is used if the descriptor has to be
		/// created.
		/// </summary>
		public static WTDataBoundMetaDescriptor GetDBMeta<T>()
		{
			return GetDBMeta(typeof(T), null);
		}

		#endregion DBMeta resolvers

		#region Public members
		/// <summary>
		/// Signature of the loader that GetReferencedEntity calls to fill a referenced entity.
		/// </summary>
		protected delegate T EntityProc<T>(T inArg);

		public void ClearContent(bool clearNotCopyableFieldsOnly = false)
		{
			// cvkf is true when every field is reset; otherwise only fields whose Copyable is
			// false get their DefaultValue, e.g. with clearNotCopyableFieldsOnly=true a Copyable
			// field keeps its value.
			bool cvkf = !clearNotCopyableFieldsOnly;
			foreach (System.Reflection.PropertyInfo pInfo in DBMeta.ORMProperties.Values) {
				try
				{
					// A property with no matching DBField entry throws a KeyNotFoundException,
					// which the catch below wraps with the property name.
					DBField dbField = DBMeta.DBFields[pInfo.Name];
					if (cvkf || (!dbField.Copyable && clearNotCopyableFieldsOnly)) {
						pInfo.SetValue(this, dbField.DefaultValue, null);
					}
				}
				catch(Exception e)
				{
					throw new WTDataBoundException(string.Format("An error has occured when clearing entity {0}, relevant property=\"{1}\"", this.GetType().Name, pInfo.Name), e);
				}
			}
		}

		public void CopyFrom(WTDataBound src, bool duckCopy = false, bool keepChangedState = false, bool copyNotCopyableFields = true)
		{
			// Copying is allowed when duckCopy is set or when one type is an instance of the
			// other. Otherwise ArgumentException is thrown.
			if (duckCopy || GetType().IsInstanceOfType(src) || src.GetType().IsInstanceOfType(this)) {
				bool oldState = Changed;

				// Iterates the target's mapped properties and reads the source by name, only when
				// the source descriptor also has that property.
				foreach (System.Reflection.PropertyInfo pInfo in DBMeta.ORMProperties.Values) {
					try
					{
						DBField dbField = DBMeta.DBFields[pInfo.Name];
						if (copyNotCopyableFields || dbField.Copyable) {
							if (src.DBMeta.DBFields.ContainsKey(pInfo.Name)) {
								pInfo.SetValue(this, src.GetFieldOrPropertyValueByName(pInfo.Name), null);
							}
						}
					}
					catch (Exception e)
					{
						throw new WTDataBoundException(string.Format("An error has occured when copying entity {0} from {1}, by assigning property='{2}'", this, src, pInfo.Name), e);
					}
				}
				// Restores the Changed value read before copying, overriding whatever the property
				// setters did to it.
				if (keepChangedState) {
					Changed = oldState;
				}
			}
			else {
				throw new ArgumentException(string.Format("{0} of {1} is not assignable from {2} of {3}", this, GetType().Name, src, src.GetType().Name));
			}
		}

		private string GetFillDataFromSourceErrorMessage(string propertyName) {
			return string.Format("An error has occured when filling entity {0} from a DataRow, relevant property='{1}'", GetType().Name, propertyName);
		}

		/// <summary>
		/// Fills every mapped property from the row but leaves Changed alone; FillData resets it
		/// afterwards.
		/// </summary>
		public virtual void FillDataFromSource(System.Data.DataRow dr)
		{
			foreach (System.Reflection.PropertyInfo pInfo in DBMeta.ORMProperties.Values) {
				DBField dbField = DBMeta.DBFields[pInfo.Name];
				SetPropertyValueFromDbField(pInfo, dbField, dr);
			}
		}

		public void FillDataFromDataRow(System.Data.DataRow dr)
		{
			// Driven by the row's columns rather than the descriptor, so partial rows work. A
			// column with no DBField whose DBFieldNameLiteral matches exactly makes First throw
			// InvalidOperationException.
			foreach (string colName in dr.Table.Columns.Cast<System.Data.DataColumn>().Select(x => x.ColumnName).ToList()) {
				var dbFieldByDataRowColumn = DBMeta.DBFields.First(kv => kv.Value.DBFieldNameLiteral == colName);	// Performance hit
				var pInfo = DBMeta.ORMProperties[dbFieldByDataRowColumn.Key];
				SetPropertyValueFromDbField(pInfo, dbFieldByDataRowColumn.Value, dr);
			}
			Changed = false;
		}

		private void SetPropertyValueFromDbField(System.Reflection.PropertyInfo pInfo, DBField dbField, System.Data.DataRow dr) {
			// Non-selectable fields are skipped and keep their current value.
			if (dbField.Selectable) {
				try
				{
					// An empty DBFieldName means the column carries the property's own name;
					// otherwise the literal column name is used.
					var value = dr[dbField.DBFieldName == "" ? pInfo.Name : dbField.DBFieldNameLiteral];
					// DBNull becomes null; any other value goes through the field's FromDBValue
					// conversion.
					pInfo.SetValue(this, value == DBNull.Value ? null : dbField.FromDBValue(value), null);
				}
				catch (ArgumentException ae)
				{
					log.Debug($"{GetFillDataFromSourceErrorMessage(pInfo.Name)}, see details below:");
					WTDebug.Exception2Console(ae);
					throw;
				}
				catch (Exception e)
				{
					throw new WTDataBoundException(GetFillDataFromSourceErrorMessage(pInfo.Name), e);
				}
			}
		}

		/// <summary>
		/// Loads by key. With beQuiet, a missing row resets the entity to defaults instead of
		/// throwing.
		/// </summary>
		public virtual IWTDataBound FillData(bool beQuiet = false)
		{
			FillData(beQuiet, false);
			return this;
		}

		/// <summary>
		/// Only the first returned row is used. With checkExistenceOnly nothing is filled, and a
		/// missing row always throws, even when quiet. The active connection is passed only if the
		/// provider reports one.
		/// </summary>
		private void FillData(bool beQuiet, bool checkExistenceOnly)
		{
			try {
				AssignValuesToSelectParameters();
				using (var rs = WTDP.OpenDataset(SelectCommand, WTDP.IsConnectionActive ? WTDP.WTConnection : null, null)) {
					if (rs.IsEmpty()) {
						if (beQuiet && !checkExistenceOnly) {
							ClearContent();
						}
						else {
							// Exists expects this to arrive as the InnerException of a
							// WTDataBoundException, which is the shape the general catch below
							// produces.
							throw new WTRecordNotFoundException(GetType().Name + ": No active entity is found for the given arguments");
						}
					}
					else if (!checkExistenceOnly) {
						FillDataFromSource(rs.DefaultTable.Rows[0]);
						Changed = false;
					}
				}
			}
			catch (WTDataBoundException) {
				// redirect up
				log.Debug("FillData() failed for {0}", Diag.OleDbCommand2String(SelectCommand));
				throw;
			}
			catch (Exception e) {
				log.Debug("FillData() failed for {0}\n\tInner exception:\n\t{1}\n\tcaused by: {2}", Diag.OleDbCommand2String(SelectCommand), e.Message, ToString());
				throw new WTDataBoundException(GetType().Name +": An error while getting an active entity has occured", e);
			}
		}

		/// <summary>
		/// With fillDataIfExists, existence is tested by a full load, so the entity holds the row
		/// on true. A not-found failure becomes false and any other failure is rethrown.
		/// </summary>
		public virtual bool Exists(bool fillDataIfExists = true)
		{
			try {
				if (fillDataIfExists) {
					FillData(false, false);
					return true;
				}
				else {
					return CheckIfExists();
				}
			}
			catch (WTDataBoundException e) {
				if (e.InnerException is WTRecordNotFoundException) {
					return false;
				}
				throw;
			}
		}

		private bool CheckIfExists()
		{
			// The key value is written into the SQL text through its string form.
			return WTDP.ScalarExists($"SELECT 1 FROM {TableName} WHERE {KeyName}={GetKeyValue()}");
		}

		protected virtual string GetSelectAllQuery()
		{
			return $"SELECT {DBMeta.GetFieldsAsString("", false, false, false, false)} FROM {TableName};";
		}

		/// <summary>
		/// Only the single KeyName parameter is set; the compound-key subclass overrides this to
		/// set every key part.
		/// </summary>
		protected virtual void AssignValuesToSelectParameters()
		{
			AssignValueToCommandParameter(SelectCommand, KeyName);
		}

		/// <summary>
		/// Parameters with no mapped property, and properties with no parameter, are silently
		/// skipped.
		/// </summary>
		protected virtual void AssignValuesToCommandParameters(System.Data.Common.DbCommand cmd)
		{
			foreach (System.Reflection.PropertyInfo pInfo in DBMeta.ORMProperties.Values) {
				try {
					DBField dbField = DBMeta.DBFields[pInfo.Name];
					string paramName = WTDataBoundMetaDescriptor.FieldNameToParamName(dbField.DBFieldNameLiteral);
					if (cmd.Parameters.Contains(paramName)) {
						object ormValue = pInfo.GetValue(this, null);
						// Null, an empty byte array, or a null or empty string on a field whose
						// DefaultValue is null become DBNull. For example "" with a null default
						// goes out as DBNull, while "" with a non-null default goes through
						// ToDBValue.
						cmd.Parameters[paramName].Value = ormValue == null || (ormValue is byte[] bytes && bytes.Length == 0) || (ormValue is string && dbField.DefaultValue == null && string.IsNullOrEmpty(ormValue as string)) ? DBNull.Value : dbField.ToDBValue(ormValue);
					}
				}
				catch (Exception e) {
					throw new WTDataBoundException(string.Format("An error has occured when assigning values to command parameters for entity {0}, relevant property name=\"{1}\", command=\"{2}\"", this.GetType().Name, pInfo.Name, cmd.CommandText), e);
				}
			}
		}

		/// <summary>
		/// The field name is unwrapped before it becomes a parameter name. An explicit non-null
		/// value wins; otherwise the current property value is read by name.
		/// </summary>
		protected void AssignValueToCommandParameter(System.Data.Common.DbCommand cmd, string fieldName, object value = null)
		{
			var fName = DBMetaConfigReader.UnwrapFName(fieldName);
			var paramName = WTDataBoundMetaDescriptor.FieldNameToParamName(fName);
			if (cmd.Parameters.Contains(paramName))
				cmd.Parameters[paramName].Value = value ?? GetFieldOrPropertyValueByName(fName);
		}

		/// <summary>
		/// Booleans become "-1" or "0" for evaluation; null stays null and other values use
		/// ToString.
		/// </summary>
		public virtual string GetPropertyValueForEvaluation(string propertyName)
		{
			object pValue = Reflection.GetPropertyValue(this, propertyName);
			if (pValue is bool boolValue)
			{
				return boolValue ? "-1" : "0";
			}
			return pValue == null ? null : pValue.ToString();
		}

		public object GetFieldOrPropertyValueByName(string name)
		{
			return Reflection.GetFieldOrPropertyValueByName(this, name);
		}

		public void SetFieldOrPropertyValueByName(string name, object value) {
			Reflection.SetFieldOrPropertyValueByName(this, name, value);
		}

		/// <summary>
		/// Every public instance property of exact type Single holding NaN is set to 0 and its name
		/// returned; double and nullable properties are not examined.
		/// </summary>
		public List<string> FixFloatNaNs() {
			List<string> fields = new List<string>();
			foreach (var pInfo in GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).Where(pInfo =>
				pInfo.PropertyType == typeof(Single) && Single.IsNaN((Single)pInfo.GetValue(this, null)))) {
				pInfo.SetValue(this, 0F, null);
				fields.Add(pInfo.Name);
			}
			return fields;
		}

		/// <summary>
		/// Same sweep as FixFloatNaNs, for positive or negative infinity.
		/// </summary>
		public List<string> FixFloatInfinities() {
			List<string> fields = new List<string>();
			foreach (var pInfo in GetType().GetProperties(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public).Where(pInfo =>
				pInfo.PropertyType == typeof(Single) && Single.IsInfinity((Single)pInfo.GetValue(this, null)))) {
				pInfo.SetValue(this, 0F, null);
				fields.Add(pInfo.Name);
			}
			return fields;
		}

		protected virtual void AssignValuesToUpdateParameters()
		{
			AssignValuesToCommandParameters(UpdateCommand);
			AssignValueToCommandParameter(UpdateCommand, KeyName);	// q: why still? a: because if CommandParameter doesn't exists it silently dumps;
		}

		public virtual int DBUpdate()
		{
			int rowsAffected = 0;
			try {
				AssignValuesToUpdateParameters();
				rowsAffected = WTDP.ExecuteNonQuery(UpdateCommand);
			}
			catch (Exception e) {
				throw new WTDataBoundException($"DBUpdate() failed for {Diag.OleDbCommand2String(UpdateCommand)}\n\tInner exception:\n\t{e.Message}", e);
			}
			// Changed stays true only if it was true and no row was updated; for example
			// Changed=true with 1 affected row gives false.
			Changed &= rowsAffected == 0;
			return rowsAffected;
		}

		/// <summary>
		/// Inserts only when the update touched no rows, a result of 0 or below.
		/// </summary>
		public virtual int DBUpdateOrInsert()
		{
			var affected = DBUpdate();
			if (affected <= 0) {
				affected = DBInsert();
			}
			return affected;
		}

		#region DBDelete
		protected virtual void AssignValuesToDeleteParameters()
		{
			AssignValueToCommandParameter(DeleteCommand, KeyName);
		}

		public virtual int DBDelete()
		{
			AssignValuesToDeleteParameters();
			// Child rows of relations flagged DeleteChild are removed before the parent, using the
			// key value written into the SQL text.
			DBMeta.ChildRelations.Where(cr => cr.DeleteChild).ToList().ForEach(cr => {
				WTDP.ExecuteNonQuery($"DELETE FROM {cr.TableName} WHERE {cr.ForeignKeyName} = {GetKeyValue()}");
			});

			return WTDP.ExecuteNonQuery(DeleteCommand);
		}
		#endregion DBDelete

		/// <summary>
		/// Removes every row of the table without touching child relations.
		/// </summary>
		public virtual void DBDeleteAll() {
			WTDP.GetCommand("DELETE FROM " + TableName + ";").ExecuteNonQuery();
		}

		protected virtual void AssignValuesToInsertParameters()
		{
			AssignValuesToCommandParameters(InsertCommand);
			AssignValueToCommandParameter(InsertCommand, KeyName);	// q: why still? a: because if CommandParameter doesn't exists it silently dumps;
		}

		public virtual void SetKeyValues(object value)
		{
			SetFieldOrPropertyValueByName(KeyName, value);
		}

		public virtual object GetKeyValue()
		{
			return GetFieldOrPropertyValueByName(KeyName);
		}

		/// <summary>
		/// Parameter assignment runs before the try, so its failures surface with the assignment
		/// message rather than the DBInsert one. Changed is cleared when at least one row is
		/// inserted.
		/// </summary>
		public virtual int DBInsert()
		{
			AssignValuesToInsertParameters();
			try {
				var dbCommand = WTDP.WrapInsertCommand(InsertCommand);
				var result = WTDP.ExecuteNonQuery(dbCommand);
				Changed &= result == 0;
				return result;
			}
			catch (Exception e) {
				throw new WTDataBoundException($"DBInsert() failed for {Diag.OleDbCommand2String(InsertCommand)}\n\tInner exception:\n\t{e.Message}", e);
			}
		}

		/// <summary>
		/// Resets only the non-copyable fields, so a copy keeps the copyable data.
		/// </summary>
		public virtual void PrepareThisForCopy()
		{
			ClearContent(true);
		}

		/// <summary>
		/// GetLastKey uses this default query when no command text is given.
		/// </summary>
		protected virtual string GetLastKeyCommandText()
		{
			return $"SELECT MAX({KeyName}) FROM {TableName};";
		}

		public static string GetRandomKeyCommandText(WTDataProvider wtdp, string tableName, string keyName)
		{
			return wtdp.GetQuery.S_RandomKeyValue(tableName, keyName);
		}

		public int GetRandomKey(bool raiseExceptionIfNotFound = true)
		{
			return GetKey(GetRandomKeyCommandText(WTDP, TableName, KeyName), raiseExceptionIfNotFound);
		}

		/// <summary>
		/// A null or DBNull scalar either throws or yields 0. For example MAX over an empty table
		/// returns NULL, so GetLastKey(false) gives 0. Larger values go through Convert.ToInt32,
		/// which throws on overflow.
		/// </summary>
		public static int GetKey(WTDataProvider wtdp, string cmdText = null, bool raiseExceptionIfNotFound = true, System.Data.Common.DbConnection conn = null, System.Data.Common.DbTransaction trans = null, bool commitTransaction = false)
		{
			var cmd = wtdp.GetCommand(cmdText);
			var result = wtdp.ExecuteScalar(cmd, conn, trans, commitTransaction);
			if (result != null && result != DBNull.Value) {
				return Convert.ToInt32(result);
			}
			else {
				if (raiseExceptionIfNotFound) {
					throw new WTRecordNotFoundException(String.Format("No records found when trying to find value for identity column using query '{0}'", cmdText));
				}
				else {
					return default(Int32);
				}
			}
		}

		protected int GetKey(string cmdText = null, bool raiseExceptionIfNotFound = true, System.Data.Common.DbConnection conn = null, System.Data.Common.DbTransaction trans = null, bool commitTransaction = false)
		{
			return GetKey(WTDP, cmdText ?? GetLastKeyCommandText(), raiseExceptionIfNotFound, conn, trans, commitTransaction);
		}

		public int GetLastKey(bool raiseExceptionIfNotFound=true, System.Data.Common.DbConnection conn = null, System.Data.Common.DbTransaction trans = null, bool commitTransaction = false) {
			return GetKey(null, raiseExceptionIfNotFound, conn, trans, commitTransaction);
		}

		/// <summary>
		/// Requires the entity to implement IHasBLOBMember, otherwise the cast throws. Returns true
		/// only when the BLOB length query returns no rows. Any row gives false, after optionally
		/// showing the rows one by one until the user stops.
		/// </summary>
		public virtual bool IsBLOBSizeAcceptable(string BLOBName, string filter)
		{
			var hbm = ((IHasBLOBMember)this);
			using (var rs = WTDataSet.BLOBLenDataSet(WTDP, TableName, BLOBName, hbm.BLOBDescriptionName1, hbm.BLOBDescriptionName2, 256000, filter))
			{
				if (!rs.IsEmpty())
				{
					if (hbm.DisplayingOfAllBLOBEntriesRequested())
					{
						foreach (System.Data.DataRow dr in rs.GetRows())
						{
							if (!hbm.DisplayOneBLOBEntry(dr))
						 		break;
						 }
					}
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// OK in the message box means the user wants every row listed.
		/// </summary>
		public virtual bool DisplayingOfAllBLOBEntriesRequested() {
			var lang = WTLanguage.GetInstance("WTT", false);
			return WTForms.ShowResultMessageBox(TableName +"\n\n"+ lang.GetMsgSafe(90, "There may be problems with the size of pictures in the database.\r\n\r\nList those pictures?")) == DialogResult.OK;
		}

		/// <summary>
		/// Shows the table name and the two description columns of the row; OK continues to the
		/// next row.
		/// </summary>
		public virtual bool DisplayOneBLOBEntry(System.Data.DataRow drow) {
			var hbm = ((IHasBLOBMember)this);
			var lang = WTLanguage.GetInstance("WTT", false);
			return WTForms.ShowResultMessageBox(String.Format("{0}: {1}/{2}\n\n{3}", TableName, GetFieldValue<string>(drow, hbm.BLOBDescriptionName1), GetFieldValue<string>(drow, hbm.BLOBDescriptionName2), lang.GetMsgSafe(92, "Display more records?"))) == DialogResult.OK;
		}

		/// <summary>
		/// Default column names shown for each row in the BLOB size report.
		/// </summary>
		public virtual string BLOBDescriptionName1 { get { return "Name1"; } }
		public virtual string BLOBDescriptionName2 { get { return "Name2"; } }

		public T GetFieldAsScalar<T>(string fieldName) {
			// The key value is written into the SQL text; with the compound-key subclass it is
			// null.
			return WTDP.GetScalar<T>(string.Format("SELECT {0} FROM {1} WHERE {2}={3}", fieldName, DBMeta.TableName, DBMeta.KeyName, GetKeyValue()), default(T));
		}

		/// <summary>
		/// Names match property keys case-insensitively. Any unknown or repeated name makes the
		/// counts differ and throws; for example ("Name","Name") selects one field against two
		/// names.
		/// </summary>
		public IWTDataBound FillSomeData(params string[] propNames) {
			var selectedDbFields = DBMeta.DBFields.Where(kv => propNames.Contains(kv.Key, StringComparer.InvariantCultureIgnoreCase)).Select(kv => kv.Value.DBFieldName).ToList();
			var fieldList = String.Join(", ", selectedDbFields);
			if (propNames.Length != selectedDbFields.Count) {
				throw new ArgumentException(string.Format("Wrong arguments provided, recognized these only: '{0}'", fieldList));
			}

			// Only the first row is read, so a missing record throws on Rows[0].
			// FillDataFromDataRow then clears Changed even though only some fields were loaded.
			var sourceDataRow = WTDP.OpenDataTable($"SELECT {fieldList} FROM {DBMeta.TableName} WHERE {DBMeta.KeyName}={GetKeyValue()}").Rows[0];
			FillDataFromDataRow(sourceDataRow);

			return this;
		}

		public override string ToString()
		{
			return string.Format("{0}('{1}'/'{2}')", GetType().Name, TableName, KeyName);
		}
		 
		/// <summary>
		/// Caches a referenced entity in the caller's backing field. A null nr, or 0 with
		/// treat0asNull, clears it. Otherwise the entity is reused or created and reloaded only
		/// when its Nr differs: backing Nr 5 with nr 5 does nothing, nr 7 sets Nr=7, sets the
		/// provider and runs the loader. The default loader is FillData(), which throws when the
		/// record is missing.
		/// </summary>
		protected static T GetReferencedEntity<T>(int? nr, ref T entityBackProp, EntityProc<T> fillDataProc = null, bool treat0asNull = false, WTDataProvider wtdp=null) where T : WTDataBound, IKey, new()
		{
			if (fillDataProc == null)
				fillDataProc = inEntity => (T)inEntity.FillData();
			if (nr == null || (treat0asNull && nr == 0)) {
				entityBackProp = null;
			}
			else {
				entityBackProp = entityBackProp ?? new T();
				if ((long?)nr != entityBackProp.Nr) {
					entityBackProp.Nr = nr.Value;
					entityBackProp.WTDP = wtdp ?? WTDataProvider.WTDP;
					fillDataProc(entityBackProp);
				}
			}
			return entityBackProp;
		}

		/// <summary>
		/// Treats 0 as no reference and leaves the provider to its default.
		/// </summary>
		protected static T GetReferencedEntity<T>(int nr, ref T entityBackProp, EntityProc<T> fillDataProc=null) where T : WTDataBound, IKey, new() {
			return GetReferencedEntity(nr == 0 ? default(int?) : nr, ref entityBackProp, fillDataProc);
		}

		#endregion  // public members
	}
	#endregion WToolConstantsDB entity

	#region database entity and frames providers
	/// <summary>
	/// Differs from WTDataBound only by the descriptor type its attribute names.
	/// </summary>
	[DBMetaDescriptor(typeof(WTDataBoundWithNoAutoKeyMetaDescriptor))]
	public class WTDataBoundWithNoAutoKey : WTDataBound
	{
		#region constructors
		protected WTDataBoundWithNoAutoKey(WTDataProvider wtdp = null)
			: base(wtdp) { }
		#endregion
	}

	[DBMetaDescriptor(typeof(WTDataBoundWithCompoundKeyMetaDescriptor))]
	public class WTDataBoundWithCompoundKey : WTDataBound
	{
		private WTDataBoundWithCompoundKeyMetaDescriptor dbMeta { get { return DBMeta as WTDataBoundWithCompoundKeyMetaDescriptor; } }

		protected WTDataBoundWithCompoundKey(WTDataProvider wtdp = null)
			: base(wtdp) { }

		public override object GetKeyValue() { return null;	/* PK is combined of multiple fields, client-code has to check IKeys within the returned entity list instead*/ }

		protected override void AssignValuesToSelectParameters()
		{
			// Sets one select parameter per key column listed by the compound descriptor.
			foreach (var keyName in dbMeta.KeyNames) {
				AssignValueToCommandParameter(SelectCommand, keyName);
			}
		}

		protected override void AssignValuesToDeleteParameters()
		{
			foreach (var keyName in dbMeta.KeyNames) {
				AssignValueToCommandParameter(DeleteCommand, keyName);
			}
		}

		/// <summary>
		/// No separate KeyName assignment; the key columns are filled only as ordinary mapped
		/// fields.
		/// </summary>
		protected override void AssignValuesToInsertParameters()
		{
			AssignValuesToCommandParameters(InsertCommand);
		}

		protected override void AssignValuesToUpdateParameters()
		{
			AssignValuesToCommandParameters(UpdateCommand);
			// do not assign property for the KeyName here
		}

		/// <summary>
		/// Always loads, because CheckIfExists would build its query from GetKeyValue, which
		/// returns null here.
		/// </summary>
		public override bool Exists(bool fillDataIfExists = true)
		{
			return base.Exists(true);
		}
	}

	public class WTDataBoundWithNumNoAutoKey : WTDataBoundWithNoAutoKey
	{
		protected WTDataBoundWithNumNoAutoKey()
			: base() { }
		protected WTDataBoundWithNumNoAutoKey(WTDataProvider wtdp)
			: base(wtdp) { }

		/// <summary>
		/// Computes the key as MAX+1 inside a transaction on a dedicated connection (an empty table
		/// gives 0+1=1) and inserts with commit requested. On failure a rollback is tried, a broken
		/// connection is tolerated and the original exception rethrown. The connection is released
		/// in every case. Changed is not updated here.
		/// </summary>
		public override int DBInsert()
		{
			var conn = WTDP.GetConnection(true);
			var trans = conn.BeginTransaction();
			try {
				SetKeyValues(GetLastKey(false, conn, trans) + 1);
				AssignValuesToInsertParameters();
				return WTDP.ExecuteNonQuery(InsertCommand, conn, trans, true);
			}
			catch (Exception) {
				try {
					trans.Rollback();
				}
				catch (InvalidOperationException) { /* connection broken, possibly */ }
				throw;
			}
			finally {
				WTDP.ReleaseConnection(conn);
			}
		}
	}
	#endregion database entity and frames
	#region Multiplicities

	// entity list of auto-key database entities
	public class EntitiesList<T> : WTDataBoundList<T> where T : WTDataBound, IKey, new()
	{
		#region constructors
		public EntitiesList(WTDataProvider wtdp = null)
			: base(wtdp) { }
		#endregion

		/// <summary>
		/// In strict mode the key column is read into Nr before the base class loads the rest of
		/// the row.
		/// </summary>
		protected override void LoadDataRow(System.Data.DataRow dr, WTDataBound entity, bool strictMode = true)
		{
			if (strictMode && entity is IKey) {
				((IKey)entity).Nr = GetFieldValue<int>(dr, entity.KeyName);
			}
			base.LoadDataRow(dr, entity, strictMode);
		}
	}

	// entity list of auto-key database entities
	public class ForeignEntitiesList<T> : EntitiesList<T>, IValueDependent where T : WTDataBound, IKey, new()
	{
		/// <summary>
		/// 0 means no parent; Load(0) empties the list without querying.
		/// </summary>
		public int ParentId { get; set; }

		private string RefKeyName { get; set; }

		#region constructors
		public ForeignEntitiesList(WTDataProvider wtdp = null, int parentId = 0, string refKeyName = null)
			: base(wtdp) {
			ParentId = parentId;
			RefKeyName = refKeyName;
		}
		#endregion

		public object Load(int pId) {
			ParentId = pId;
			if (ParentId != 0) {
				Load();
			}
			else {
				Clear();
			}
			return this;
		}

		/// <summary>
		/// Queries only when the id differs, so reloading with the same id does not pick up
		/// database changes.
		/// </summary>
		public object LoadIfParentChanged(int pId) {
			if (ParentId != pId) {
				Load(pId);
			}
			return this;
		}

		/// <summary>
		/// Key column first, then the item fields, filtered by RefKeyName or by ParentId when none
		/// is set and ordered by key; for example ParentId 12 with no RefKeyName gives WHERE
		/// ParentId=12.
		/// </summary>
		protected override string GetQuery()
		{
			string itemDBMetaFieldsAsString = ItemDBMeta.GetFieldsAsString("", false, true, false, false);
			itemDBMetaFieldsAsString = String.IsNullOrEmpty(itemDBMetaFieldsAsString) ? "" : ", " + itemDBMetaFieldsAsString;
			return $"SELECT {ItemKeyName}{itemDBMetaFieldsAsString} FROM {ItemTableName} WHERE {RefKeyName ?? "ParentId"}={ParentId} ORDER BY {ItemKeyName};";
		}

		/// <summary>
		/// Empties the in-memory list first, then deletes every row linked to the current parent
		/// id.
		/// </summary>
		public override void DBRemoveAll()
		{
			Clear();
			WTDP.ExecuteNonQuery($"DELETE FROM {ItemTableName} WHERE {RefKeyName ?? "ParentId"}={ParentId}");
		}

		public override string ToString()
		{
			return $"{this.GetType().Name} as ForeignEntitiesList<{typeof(T).Name}>('{ItemTableName}'/'{ItemKeyName}', {RefKeyName ?? "ParentId"}={ParentId})";
		}

		/// <summary>
		/// Lists at most the first 10 items.
		/// </summary>
		public string AsString() {
			return $"{ToString()}: {String.Join<T>(",", this.Take(10))}";
		}
	}
	#endregion
}
