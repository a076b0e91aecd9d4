using System;
using System.Linq;
using System.IO;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Reflection;
using System.Data;
using System.Data.Odbc;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace GalviDex.Base
{
    #region ForeignWTDataBound (and two X)

    /// <summary>
    /// Provides a basis for child entities collections derived from WTDataBoundList, 
    /// that are associated with a parent entity by a 2-column FK instead of just by one
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public abstract class Foreign2XEntitiesList<T> : ForeignEntitiesList<T> where T : WTDataBound , IKey , new()
    {
        /// <summary>
        /// The 2nd Id of the parent entity
        /// </summary>
        protected int ParentId2;

        /// <summary>
        /// Constructs an instance of Foreign2XEntitiesList object
        /// </summary>
        /// <param name="wtdp">Data provider to read entities from, is mostly needed in the case Load(parentId) is called</param>
        /// <param name="parentId">ID of the parent entity</param>
        /// <param name="parentId2">A 2nd ID [of the parent entity]</param>
        public Foreign2XEntitiesList( WTDataProvider wtdp = null , int parentId = 0 , int parentId2 = 0 ) : 
            base( wtdp , parentId , null )
        {
            ParentId2 = parentId2;
        }

        /// <summary>
        /// Loads entities collection for the new parent entity ID
        /// </summary>
        /// <param name="pId1">The ParentId1 to load the entities for</param>
        /// <param name="pId2">The ParentId2 to load the entities for</param>
        /// <returns>the Child collection object</returns>
        public object Load( int pId1 , int pId2 )
        {
            ParentId2 = pId2;
            Load( pId1 );

            return this;
        } // object Load( int pId1, int pId2 ) ...

        /// <summary>
        /// Loads entities collection for the new parent entity ID, only if it differs from the current
        /// </summary>
        /// <param name="pId1">The new ParentId1 to load the entities for</param>
        /// <param name="pId2">The new ParentId2 to load the entities for</param>
        /// <returns>the Child collection object</returns>
        public object LoadIfParentChanged( int pId1 , int pId2 )
        {
            if( ParentId != pId1 || ParentId2 != pId2 )
            {
                Load( pId1, pId2 );
            }

            return this;
        } // object LoadIfParentChanged( int pId1, int pId2 ) ...
    } // public abstract class Foreign2XEntitiesList<T> : ForeignEntitiesList<T> where T : WTDataBound , IKey , new() ...

    /// <summary>
    /// Provides a basis for child entities collection derived from WTDataBoundList, 
    /// that are associated with a parent entity by a 3-column FK instead of just by one
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class Foreign3XEntitiesList<T> : Foreign2XEntitiesList<T> where T : WTDataBound , IKey , new()
    {
        /// <summary>
        /// The 3rd Id of the parent entity
        /// </summary>
        protected int ParentId3;

        /// <summary>
        /// Constructs an instance of Foreign3XEntitiesList object
        /// </summary>
        /// <param name="wtdp">Data provider to read entities from, is mostly needed in the case Load(parentId) is called</param>
        /// <param name="parentId">ID of the parent entity</param>
        /// <param name="parentId2">A 2nd ID [of the parent entity]</param>
        /// <param name="parentId3">A 3rd ID [of the parent entity]</param>
        public Foreign3XEntitiesList( WTDataProvider wtdp = null , int parentId = 0 , int parentId2 = 0 , int parentId3 = 0 ) : 
            base( wtdp , parentId , parentId2 )
        {
            ParentId3 = parentId3;
        }

        /// <summary>
        /// Loads entities collection for the new parent entity ID
        /// </summary>
        /// <param name="pId1">The ParentId1 to load the entities for</param>
        /// <param name="pId2">The ParentId2 to load the entities for</param>
        /// <param name="pId3">The ParentId3 to load the entities for</param>
        /// <returns>the Child collection object</returns>
        public object Load( int pId1 , int pId2 , int pId3 )
        {
            ParentId3 = pId3;
            Load( pId1 , pId2 );

            return this;
        } // public object Load( int pId1, int pId2, int pId3 ) ...

        /// <summary>
        /// Loads entities collection for the new parent entity ID, if it differs from the current
        /// </summary>
        /// <param name="pId1">The new ParentId1 to load the entities for</param>
        /// <param name="pId2">The new ParentId2 to load the entities for</param>
        /// <param name="pId3">The new ParentId3 to load the entities for</param>
        /// <returns>the Child collection object</returns>
        public object LoadIfParentChanged( int pId1 , int pId2 , int pId3 )
        {
            if( ParentId != pId1 || ParentId2 != pId2 || ParentId3 != pId3)
            {
                Load( pId1 , pId2 , pId3 );
            }

            return this;
        } // public object LoadIfParentChanged( int pId1, int pId2, int pId3 ) ...
    } // public class Foreign3XEntitiesList<T> : Foreign2XEntitiesList<T> where T : WTDataBound , IKey , new() ...

    #endregion // ForeignWtDataBound (and two X)

    #region Utility entities

    /// <summary>
    /// Denotes exceptions throwing during the processing of WTDataBound objects and its descendants
    /// </summary>
    public class WTDataBoundException : Exception
    {
        /// <summary>
        /// Constructs an instance of WTDataBoundException object,
        /// with the default error message
        /// </summary>
        public WTDataBoundException() : base( "WTDataBound processing error." )
        {
        }
        /// <summary>
        /// Constructs an instance of WTDataBoundException object,
        /// with the specified error message
        /// </summary>
        /// <param name="msg">Error message</param>
        public WTDataBoundException( string msg ) : base( msg )
        {
        }
        /// <summary>
        /// Constructs an instance of WTDataBoundException object, with
        /// specified error message and inner exception
        /// </summary>
        /// <param name="msg"></param>
        /// <param name="innerException"></param>
        public WTDataBoundException( string msg , Exception innerException ) : base( msg , innerException )
        {
        }

    } // public class WTDataBoundException : Exception ...

    public static class Diag
    {
        public static string QueryParametersValuesAsString(System.Data.Common.DbCommand cmd)
        {
            return String.Join( ", " , cmd.Parameters.Cast<System.Data.Common.DbParameter>().Select( DbParameterAsString ) );
        }

        private static string DbParameterAsString( System.Data.Common.DbParameter p )
        {
            if (p.Value == null || p.Value == DBNull.Value) { return "null"; }
            if( p.Value is string ) { return String.Format( "'{0}'", p.Value ); }
            return p.Value.ToString();
        }

        public static string OleDbCommand2String( System.Data.Common.DbCommand cmd )
        {
            return string.Format(
                    "Query \"{0}\"\n\tparametrized with\n\t\"{1}\"",
                    cmd.CommandText,
                    QueryParametersValuesAsString( cmd )
                    );
        } // public static string OleDbCommand2String() ...
    }

    public class WTDataBoundEventArgs : EventArgs
    {
        #region Properties

        public WTDataBound WTDB { get; private set; }

        #endregion // Properties

        public WTDataBoundEventArgs( WTDataBound wtdb ) : base()
        {
            WTDB = wtdb;
        }
    } // public class WTDataBoundEventArgs : EventArgs ...

    #endregion // Utility entities

    #region WTDataBound / WTData interfaces attributes definitions

    /// <summary>
    /// LanriNor defined DBTable attribute
    /// </summary>
    [AttributeUsage( AttributeTargets.Class , AllowMultiple = false , Inherited = true )]
    public class DBTable : Attribute
    {
        /// <summary>
        /// Name of the DBTable
        /// </summary>
        public string TableName;
        public string KeyName;

        public DBTable( string tableName = "" , string keyName = "ID" )
        {
            TableName = tableName;
            KeyName = keyName;
        } // public DBTable( string tableName = "", string keyName = "ID" ) ...
    } // public class DBTable : Attribute ...

    /// <summary>
    /// ChildRelation attribute
    /// </summary>
    [AttributeUsage( AttributeTargets.Class , AllowMultiple = true , Inherited = true )]
    public class ChildRelation : Attribute
    {
        #region properties

        /// <summary>
        /// TableName - table where child entities are residing
        /// </summary>
        public string TableName;

        /// <summary>
        /// ForeignKeyName - Foreign Key that binds parent and child together in the child entity table
        /// </summary>
        public string ForeignKeyName;

        /// <summary>
        /// DeleteChild - flag denoting whether child entity should be deleted along with its parent
        /// </summary>
        public bool DeleteChild;

        #endregion // properties
        /// <summary>
        /// Initializes instance of ChildRelation class
        /// </summary>
        /// <param name="tableName">TableName - table where child entities are residing</param>
        /// <param name="foreignKeyName">ForeignKeyName - Foreign Key that binds parent and child together in the child entity table</param>
        /// <param name="deleteChild">DeleteChild - flag denoting whether child entity should be deleted along with its parent</param>
        public ChildRelation( string tableName , string foreignKeyName , bool deleteChild = false )
        {
            TableName = tableName;
            ForeignKeyName = foreignKeyName;
            DeleteChild = deleteChild;
        }
    } // public class ChildRelation : Attribute ...

    /// <summary>
    /// LanriNor defined DBField attribute
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public abstract class DBField : Attribute
    {
        /// <summary>
        /// DBFieldName
        /// </summary>
        public string DBFieldName;
        /// <summary>
        /// Is marked as selectable
        /// </summary>
        public bool Selectable;

        /// <summary>
        /// Default value for the field
        /// </summary>
        public object DefaultValue;

        /// <summary>
        /// Is marked as Autonumber.
        /// If true then the value is defined by the 
        /// backend and not set by user  
        /// </summary>
        public bool Autonumber;
        
        /// <summary>
        /// Is marked as copyable
        /// </summary>
        public bool Copyable;
        /// <summary>
        /// Is marked as ReadOnly
        /// </summary>
        public bool ReadOnly;

        /// <summary>
        /// DBFieldNameLiteral - Returns the OBRETIX name of this DBField
        /// This name is never bracketed ( no [] square brackets)
        /// </summary>
        public string DBFieldNameLiteral
        {
            get
            {
                return DBMetaConfigReader.UnwrapFName( DBFieldName );
            }
        }

        protected DBField( string fieldName = "" , object defaultValue = null )
        {
            DBFieldName = fieldName;
            DefaultValue = defaultValue;
            Selectable = true;
            Autonumber = false;
            Copyable = true;
            ReadOnly = false;
        }

        /// <summary>
        /// Converts database value of a field to the value actually used in application
        /// </summary>
        /// <param name="value">Value originating from the database</param>
        /// <returns>Value to be used in application</returns>
        public virtual object FromDBValue( object value )
        {
            return value;
        }

        /// <summary>
        /// Converts value to be stored in the database according to the
        /// data marshalling rules of this field
        /// </summary>
        /// <param name="value">Value used in application</param>
        /// <returns>Value to be sent to the database</returns>
        public virtual object ToDBValue( object value )
        {
            return value;
        }

    } // public abstract class DBField : Attribute ...

    /// <summary>
    /// Describes string DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldString : DBField
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public DBFieldString() : base()
        {
            DefaultValue = "";
        } // public DBFieldString() : base() ...
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="fieldName">DB field name</param>
        public DBFieldString( string fieldName ) : base( fieldName )
        {
            DefaultValue = "";
        } // public DBFieldString( string fieldName ) : base( fieldName ) ...
    } // public class DBFieldString : DBField ...

    #region DBFields which are simple to marshall with no metadata given ( no length and constraints )

    /// <summary>
    /// Describes short integer DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldShort : DBField
    {
        public DBFieldShort() : base() { DefaultValue = (short)0; }
        public DBFieldShort( string fieldName ) : base( fieldName ) { DefaultValue = (short)0; }
    } // public class DBFieldShort : DBField ...

    /// <summary>
    /// Describes integer DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldInt : DBField
    {
        public DBFieldInt() : base() { DefaultValue = (int)0; }
        public DBFieldInt( string fieldName ) : base( fieldName ) { DefaultValue = (int)0; }
    } // public class DBFieldInt : DBField ...

    /// <summary>
    /// Describes long integer DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldLong : DBField
    {
        public DBFieldLong() : base() { DefaultValue = 0; }
        public DBFieldLong( string fieldName ) : base( fieldName ) { DefaultValue = 0; }
    } // public class DBFieldLong : DBField ...

    /// <summary>
    /// Describes nullable long integer DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldNullableLong : DBField
    {
        public DBFieldNullableLong() : base() { DefaultValue = null; }
        public DBFieldNullableLong( string fieldName ) : base( fieldName ) { DefaultValue = null; }
    } // public class DBFieldNullableLong : DBField ...

    /// <summary>
    /// Describes nullable integer DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldNullableInt : DBField
    {
        public DBFieldNullableInt() : base() { DefaultValue = null; }
        public DBFieldNullableInt( string fieldName ) : base( fieldName ) { DefaultValue = null; }
    } // public class DBFieldNullableInt : DBField ...

    /// <summary>
    /// Describes nullable short integer DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldNullableShort : DBField
    {
        public DBFieldNullableShort() : base() { DefaultValue = null; }
        public DBFieldNullableShort( string fieldName ) : base( fieldName ) { DefaultValue = null; }
    } // public class DBFieldNullableShort : DBField ...

    /// <summary>
    /// Describes float DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldFloat : DBField
    {
        public DBFieldFloat() : base() { DefaultValue = (float)0.0; }
        public DBFieldFloat( string fieldName ) : base( fieldName ) { DefaultValue = (float)0.0; }
    } // public class DBFieldFloat : DBField ...

    /// <summary>
    /// Describes double DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldDouble : DBField
    {
        public DBFieldDouble() : base() { DefaultValue = (double)0.0; }
        public DBFieldDouble( string fieldName ) : base( fieldName ) { DefaultValue = (double)0.0; }
    } // public class DBFieldDouble : DBField ...

    /// <summary>
    /// Describes bool DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldBool : DBField
    {
        public DBFieldBool() : base() { DefaultValue = false; }
        public DBFieldBool( string fieldName ) : base( fieldName ) { DefaultValue = false; }
    } // public class DBFieldBool : DBField ...

    /// <summary>
    /// Describes datetime DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldDateTime : DBField
    {
        public DBFieldDateTime() : base() { DefaultValue = DateTime.Now; }
        public DBFieldDateTime( string fieldName ) : base( fieldName ) { DefaultValue = DateTime.Now; }
    } // public class DBFieldDateTime : DBField ...

    /// <summary>
    /// Describes blob DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldBLOB : DBField
    {
        public DBFieldBLOB() : base() { DefaultValue = new byte[0]; }
        public DBFieldBLOB( string fieldName ) : base( fieldName ) { DefaultValue = new byte[0]; }
    } // public class DBFieldBLOB : DBField ...

    /// <summary>
    /// Describes TimeSpan DB field
    /// </summary>
    [AttributeUsage( AttributeTargets.Property | AttributeTargets.Field , AllowMultiple = false , Inherited = true )]
    public class DBFieldTimeSpan : DBField
    {
        public DBFieldTimeSpan() : base() { DefaultValue = 0; }
        public DBFieldTimeSpan( string fieldName ) : base( fieldName ) { DefaultValue = 0; }
        public override object FromDBValue( object value )
        {
            return GetFromDBValue( value );
        }
        public static TimeSpan GetFromDBValue( object value )
        {
            if( value != null ) return TimeSpan.FromSeconds( Convert.ToDouble( value ) );
            return TimeSpan.Zero;
        }
        public override object ToDBValue( object value )
        {
            return ( (TimeSpan)( value ?? TimeSpan.Zero ) ).TotalSeconds;
        }
    } // public class DBFieldTimeSpan : DBField ...

    #endregion // DBFields which are simple to marshall with no metadata given ( no length and constraints )

    #endregion // WTDataBound / WTData interfaces attributes

    #region NEW ORM-like OBRETIX meta concept
    #region ORM-like stuff

    [AttributeUsage( AttributeTargets.Class, AllowMultiple = false, Inherited = true )]
    public class DBMetaDescriptor : Attribute
    {
        public Type DBMetaType;

        public DBMetaDescriptor( Type dbMetaType )
        {
            DBMetaType = dbMetaType;
        } // public DBMetaDescriptor( Type dbMetaType ) ...
    }

    [ComVisible(false)]
    public class DBFieldMetaDefinitionBase
    {
        public string Name;
        public string ColumnName;
        public DbType Type;
        public int Length;
        public bool Required;

        public DBFieldMetaDefinitionBase( string name, string columnName = null, DbType type = DbType.Int32,
            int length = 0, bool required = false )
        {
            Name = name;
            ColumnName = columnName ?? name;
            Type = type;
            Length = length;
            Required = required;
        }
    }

    public class DBFieldMetaDefinition : DBFieldMetaDefinitionBase
    {
        public object DefaultValue;

        public DBFieldMetaDefinition( string name, string columnName = null, DbType type = DbType.Int32,
            int length = 0, object defaultValue = null, bool required  =false ) : base( name, columnName, type, length, required )
        {
            DefaultValue = defaultValue;
        }
    }

    [ComVisible( false )]
    public class QueryParametersDefinition : DBFieldMetaDefinitionBase
    {
        public object Value;

        public QueryParametersDefinition( string name, string columnName = null, DbType type = DbType.Int32,
            int length = 0, object value = null, bool required = false ) : base( name, columnName, type, length, required )
        {
            Value = value;
        }

    }

    #endregion // ORM-like stuff
    #endregion // new DB meta

    #region new DataProvider concept

    public abstract class WTADOConnectionWrapper : ConnectionData , IDisposable
    {
        private static readonly Logger log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType , LogDestination.None , "%date %exacttime [%pid-%thread] %level %class - %message" , null );

        #region Constants

        protected const string MSSQLOleDbProvider = "SQLOLEDB";
        protected const string MSJetOleDbProvider = "Microsoft.Jet.OLEDB.4.0";
        protected const string MSSQLODBCDriver = "SQL Server";

        #endregion // Constants
        #region Properties

        protected DataDbSpecificInfo DbSpecificInfo;

        public ADODB.Connection Connection { get; private set; }

        public bool IsOpened
        {
            get
            {
                return Connection != null && Connection.State != 0;
            }
        }

        public string ActiveConnectionString
        {
            get
            {
                return Connection.ConnectionString;
            }
        }

        public virtual string Provider { get; protected set; }

        public virtual string DBM_Datasource
        {
            get 
            {
                return Datasource;
            }
        }

        #endregion // Properties
        #region Constructors
        /// <summary>
        /// Default initialization
        /// </summary>
        public WTADOConnectionWrapper() : base()
        {
            Connection = new ADODB.Connection();
        }

        public WTADOConnectionWrapper( string datasource ) : this()
        {
            Datasource = datasource;
        }

        /// <summary>
        /// typical initialization
        /// </summary>
        /// <param name="cd">Connection data to initialize from</param>
        public WTADOConnectionWrapper( ConnectionData cd ): base( cd )
        {
            Connection = new ADODB.Connection();
        }

        public WTADOConnectionWrapper( GenericDataSource gds ) : this()
        {
            Init( gds );
        }
        #endregion // Constructors
        #region Member/Instance/(non-static) methods

        public abstract void Open();

        public virtual string GetConnectionString( bool DBM_compatibility_on = true )
        {
            return "";
        }

        protected GenericDataSource Init( string connectionString )
        {
            return Init( new GenericDataSource( connectionString ) );
        }

        protected GenericDataSource Init( GenericDataSource genericDS )
        {
            // overwrite basic settings
            Provider = genericDS.Provider;
            Datasource = genericDS.Datasource;
            UserId = genericDS.UserId;
            Password = genericDS.Password;
            UseIntegratedSecurity = genericDS.IsIntegratedSecurity;
            return genericDS;
        }

        public virtual string GetLinkProviderString
        {
            get
            {
                return Datasource;
            }
        }

        public bool IsJetConnection
        {
            get
            {
                return Provider.Equals( MSJetOleDbProvider , StringComparison.InvariantCultureIgnoreCase );
            }
        }

        public static bool IsJetDataSource( string datasource )
        {
            return File.Exists( datasource );
        }

        protected static string HidePassword( string connectionString )
        {
            try
            {
                System.Data.Common.DbConnectionStringBuilder sb = new System.Data.Common.DbConnectionStringBuilder();
                sb.ConnectionString = connectionString;
                foreach( string key in new[] { "Password" , "Pwd" } )
                {
                    if( sb.ContainsKey( key ) ) sb[ key ] = "***";
                }
                return sb.ConnectionString;
            }
            catch( ArgumentException )
            {
                return "(connection string hidden)";
            }
        }

        public virtual void Open( string userId , string password , bool useIntegratedSecurity )
        {
            Open( GetConnectionString( false ) , userId , password );
        } // public virtual void Open( string userId, string password, bool useIntegratedSecurity ) ...


        public virtual void Open( string connectionString , string userId , string password )
        {
            if( Connection.State != (int)ADODB.ObjectStateEnum.adStateOpen )
            {
                Init( connectionString );
                log.Debug( "Opening connection with connection string: '{0}', UserId='{1}', Pwd='{2}'" , HidePassword( connectionString ) , userId , "***" );
                try
                {
                    Connection.Open( connectionString , userId , password , 0 );
                }
                catch( Exception e )
                {
                    log.Error( "Opening ADO connection failed" , e );
                    throw new WTADOException( "Error during opening of ADO connection has occured" , e );
                }

                if( Connection.State == (int)ADODB.ObjectStateEnum.adStateOpen )
                {
                    log.Debug( "Connection opened succesfully, storing UserId & Password" );

                    UserId = userId;
                    Password = password;
                }
            }
        }

        public void Close()
        {
            if( Connection.State != (int)ADODB.ObjectStateEnum.adStateClosed )
            {
                Connection.Close();
            }
        }

        protected virtual string WTVersionTableName
        {
            get
            {
                throw new NotImplementedException( "WTVersionTableName must be defined!" );
            }
        }

        public virtual Version GetWTVersion()
        {
            try
            {
                ADODB.Fields fields = ( WTADOExtensions.GetDataSet(
                    this ,
                    string.Format(
                        "SELECT MainVersion, Version FROM {0};" ,
                        DbSpecificInfo.WTVersionTableName ) ) as ADODB.Recordset ).Fields;
                return new Version(
                    Convert.ToInt32( fields[ "MainVersion" ].Value ) ,
                    Convert.ToInt32( fields[ "Version" ].Value )
                );
            }
            catch( Exception e )
            {
                throw new WTADOException( "An error has occured while retrieving OBRETIX version info" , e );
            }
        } // public Version GetWTVersion() ...

        public object ExecuteScalar( string sql )
        {
            return WTADOExtensions.ExecuteScalar( this , sql );
        }

        public int ExecuteNonQuery( string sql )
        {
            return WTADOExtensions.ExecuteNonQuery( this , sql , false );
        }

        public object GetDataSet( string sql )
        {
            return WTADOExtensions.GetDataSet( this , sql );
        }

        public bool TableMetaExists( string tableName )
        {
            return WTADOExtensions.TableMetaExists( this , tableName );
        }

        public abstract bool SetSequenceSeed( string tableName , string colName );

        #endregion // Member/Instance methods
        #region Object methods

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns>
        /// A string that represents the current object.
        /// </returns>
        public override string ToString()
        {
            return string.Format( "{0}, {1}" , base.ToString() , string.IsNullOrEmpty( ActiveConnectionString ) ? @"no connection string is defined" : ActiveConnectionString );
        }
        #endregion // Object methods
        #region IDisposable pattern method
        /// <summary>
        /// Dispose pattern implementation
        /// </summary>
        public virtual void Dispose()
        {
            Marshal.ReleaseComObject( Connection );
            Connection = null;
        }

        #endregion // IDisposable pattern method
    } // public abstract class WTADOConnectionWrapper : ConnectionData , IDisposable ...

    public class MSJetADOConnectionWrapper : WTADOConnectionWrapper
    {
        private static readonly Logger log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType , LogDestination.None , "%date %exacttime [%pid-%thread] %level %class - %message" , null );

        #region Properties

        public override string Provider
        {
            get
            {
                base.Provider = MSJetOleDbProvider;
                return base.Provider;
            }
        }

        public virtual string SystemDB { get; set; }

        #endregion // Properties

        [Flags]
        private enum ADOPropertyAttributes
        {
            // http://msdn.microsoft.com/en-us/library/windows/desktop/ms676924%28v=vs.85%29.aspx
            adPropNotSupported = 0x0000,    // The provider does not support the property.
            adPropRequired = 0x0001,        // The user must specify a value for this property before the data source is initialized.
            adPropOptional = 0x0002,        // The user does not have to specify a value for this property before the data source is initialized.
            adPropRead = 0x0200,            // The user can read the property.
            adPropWrite = 0x0400            // The user can set the property.
        }

        public MSJetADOConnectionWrapper( string datasource , string sysDb = "" ) : base( datasource )
        {
            SystemDB = sysDb;
        } // public MSJetADOConnectionWrapper( string datasource, string sysDb = "" ) ...

        public MSJetADOConnectionWrapper( ConnectionData cd, string sysDb = ""): base( cd )
        {
            SystemDB = sysDb;
        }

        public MSJetADOConnectionWrapper( GenericDataSource gds, string sysDb ) : base( gds )
        {
            SystemDB = sysDb;
        }

        public override string GetConnectionString( bool DBM_compatibility_on = true )
        {
            // DBM_compatibility_on is ignored in this particular case
            return GetConnectionString( Datasource , SystemDB );
        }

        public override void Open()
        {
            Open( "Admin" , "" , true );
        }

        public static string GetConnectionString( string datasource , string systemDB )
        {
            OleDbConnectionStringBuilder sb = new OleDbConnectionStringBuilder();
            sb.Provider = MSJetOleDbProvider;
            sb.DataSource = datasource;
            if( !String.IsNullOrEmpty( systemDB ) ) sb.Add( @"Jet OLEDB:System Database", systemDB);

            return sb.ConnectionString;
        }

        public static string GetConnectionString( string datasource )
        {
            return GetConnectionString( datasource , "" );
        }

        public override bool SetSequenceSeed( string tableName , string colName )
        {
            bool res = false;
            ADOX.Catalog catalog = new ADOX.Catalog();
            catalog.ActiveConnection = Connection;
            ADOX.Column autonumberColumn = catalog.Tables[ tableName ].Columns[ colName ];
            int currentSeed = (int)autonumberColumn.Properties[ "Seed" ].Value;
            if( ( autonumberColumn.Properties[ "Seed" ].Attributes & (int)ADOPropertyAttributes.adPropWrite ) == 0 )
            {
                log.Warn( "Warning! 'Seed' property for column '{0}.{1}'={2} is not writable under the current provider: '{3}', skipping" , tableName , colName , currentSeed , catalog.ActiveConnection.ToString() );
            }
            else
            {
                // sequence seed is writable
                ADODB.Recordset rs = GetDataSet( string.Format( "SELECT Max([{1}])+1 As MaxIdent FROM [{0}];" , tableName.Replace( "]" , "]]" ) , colName.Replace( "]" , "]]" ) ) ) as ADODB.Recordset;
                int maxIdentValue = rs.Fields[ "MaxIdent" ].Value is DBNull ? 1 : (int)rs.Fields[ "MaxIdent" ].Value;
                rs.Close();
                Marshal.ReleaseComObject( rs );
                Marshal.ReleaseComObject( catalog );
                if( maxIdentValue <= currentSeed )
                {
                    log.Info( "No seed update is required" );
                }
                else
                {
                    Close();
                    Open();
                    log.Info( "Updating sequence seed to {0}" , maxIdentValue );

                    catalog = new ADOX.Catalog();
                    catalog.ActiveConnection = Connection;
                    // Seed must be adjusted to the current max value + 1, keeping the same Increment
                    catalog.Tables[ tableName ].Columns[ colName ].Properties[ "Seed" ].Value = maxIdentValue;

                    res = true;
                }
            }

            return res;
        }

    } // public class MSJetADOConnectionWrapper : WTADOConnectionWrapper ...

    public class MSSQLADOConnectionWrapper : WTADOConnectionWrapper
    {
        private static readonly Logger log = LogManager.GetLogger( MethodBase.GetCurrentMethod().DeclaringType , LogDestination.None , "%date %exacttime [%pid-%thread] %level %class - %message" , null );

        public override string Provider
        {
            get
            {
                base.Provider = MSSQLOleDbProvider;
                return base.Provider;
            }
        }

        public override string DBM_Datasource
        {
            get
            {
                return GetConnectionString();
            }
        }

        public override bool UseIntegratedSecurity
        {
            get
            {
                return string.IsNullOrEmpty( UserId );
            }
            set
            {
                // do nothing
            }
        }
        public MSSQLADOConnectionWrapper()
            : base()
        {
            ;
        }
        public MSSQLADOConnectionWrapper( string datasource ) : base()
        {
            Init( datasource );
        } // public MSSQLADOConnectionWrapper( string datasource ) ...

        public MSSQLADOConnectionWrapper( ConnectionData cd ): base( cd )
        {
            ;
        }

        public MSSQLADOConnectionWrapper( GenericDataSource gds ) : base( gds )
        {
            Init( gds );
        } // public MSSQLADOConnectionWrapper( GenericDataSource gds ) ...

        protected GenericDataSource Init( GenericDataSource genericDS )
        {
            if( DbSpecificInfo == null )
            {
                DbSpecificInfo = new DataDbSpecificInfo();
            }
            DbSpecificInfo.Catalog = genericDS.Database;

            return base.Init( genericDS );
        }

        public override void Open()
        {
            if( UseIntegratedSecurity )
            {
                Open( "" , "" , true );
            }
            else
            {
                Open( UserId , Password , false );
            }
        } // public override void Open() ...

        public override string GetConnectionString( bool DBM_compatibility_on = true )
        {
            OleDbConnectionStringBuilder sb = new OleDbConnectionStringBuilder();
            sb.Provider = MSSQLOleDbProvider;
            sb.DataSource = Datasource;

            if( UseIntegratedSecurity )
            {
                if( DBM_compatibility_on ) sb[ "Trusted_Connection" ] = "yes";
                else sb[ "Integrated Security" ] = "SSPI";
            }
            else
            {
                if( DBM_compatibility_on || !IsPasswordless )
                {
                    if( !String.IsNullOrEmpty( UserId ) )
                    {
                        sb[ "User ID" ] = string.Format( "{0}" , UserId );
                        if( !IsPasswordless ) sb[ "Password" ] = string.Format( "{0}" , Password );
                    }
                }
            }

            if( DbSpecificInfo != null ) sb[ "Initial Catalog" ] = DbSpecificInfo.Catalog;
            sb[ "ConnectionTimeout" ] = WTMSSQLDataProvider.GetConnectionTimeout();

            return sb.ConnectionString;
        }

        public override string GetLinkProviderString
        {
            get
            {
                string lps = "ODBC;";
                OdbcConnectionStringBuilder osb = new OdbcConnectionStringBuilder();
                osb.Driver = MSSQLODBCDriver;
                osb["SERVER"] = Datasource;
                if( DbSpecificInfo != null ) osb["DATABASE"] = DbSpecificInfo.Catalog;
                if( UseIntegratedSecurity )
                {
                    osb["Trusted_Connection"] = "yes";
                } else
                {
                    osb["Uid"] = UserId;
                    osb["Pwd"] = Password;
                }
                osb["WSID"] = Environment.MachineName;
                osb["APP"] = "LanriNor";

                lps += osb.ConnectionString;
                log.Info( "Got Link Provider String for {0}: '{1}'", GetType().Name , "ODBC;" + HidePassword( osb.ConnectionString ) );
                return lps;
            }
        }

        public override bool SetSequenceSeed( string tableName , string colName )
        {
            ExecuteNonQuery( string.Format( "DBCC CHECKIDENT('{0}',  RESEED);" , tableName.Replace( "'" , "''" ) ) );

            return true;
        }

    } // public class MSSQLADOConnectionWrapper : WTADOConnectionWrapper ...

    #endregion // new DataProvider concept

} // namespace GalviDex.Base...
