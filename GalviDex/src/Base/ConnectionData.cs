/*
 * Holds what is needed to open a database connection: a data source and an integrated-security
 * flag on top of the inherited user id and password. ConnectionDataUserInput adds a data source
 * type that starts as Unknown.
 */
namespace GalviDex.Base
{
    public class ConnectionData : UserLoginData
    {
        public virtual string Datasource { get; set; }
        public virtual bool UseIntegratedSecurity { get; set; }

        public ConnectionData()
        {
            // Clear is virtual, so this runs the override below, which leaves empty strings and
            // integrated security on.
            Clear();
        }

        public ConnectionData(string datasource, string userId, string password, bool useIntegratedSecurity)
            : base(userId, password)
        {
            Datasource = datasource;
            UseIntegratedSecurity = useIntegratedSecurity;
        }

        public ConnectionData(ConnectionData sourceConnectionData)
        {
            // The base default constructor has already set empty credentials, and Copy then
            // overwrites all four values.
            Copy(sourceConnectionData);
        }

        public override void Clear()
        {
            base.Clear();
            Datasource = "";
            UseIntegratedSecurity = true;
        }

        public virtual void Copy(ConnectionData sourceConnectionData)
        {
            Datasource = sourceConnectionData.Datasource;
            UserId = sourceConnectionData.UserId;
            Password = sourceConnectionData.Password;
            UseIntegratedSecurity = sourceConnectionData.UseIntegratedSecurity;
        }
    }

    public class ConnectionDataUserInput : ConnectionData
    {
        public virtual DataSourceTypes DSType { get; set; }

        public ConnectionDataUserInput()
        {
            DSType = DataSourceTypes.Unknown;
        }
    }

}
