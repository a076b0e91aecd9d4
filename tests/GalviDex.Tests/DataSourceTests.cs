/*
 * Checks how GenericDataSource reads a connection argument: an ODBC string naming the SQL Server
 * driver becomes a SQL link with integrated security and a database name, and a plain path becomes
 * an Access (Jet) file whose existence sets DataSourceNotFound.
 */
using System.IO;
using GalviDex.Base;
using Xunit;

namespace GalviDex.Tests
{
    public class DataSourceTests
    {
        [Fact]
        public void GenericDataSourceTellsSqlServerLinkFromAccessFile()
        {
            var sql = new GenericDataSource("DRIVER=SQL Server;SERVER=srv1;DATABASE=WTData;Trusted_Connection=Yes");
            Assert.Equal(ConnectionTypes.ODBC, sql.ConnectionType);
            Assert.True(sql.IsSQL);
            Assert.True(sql.IsIntegratedSecurity);
            Assert.Equal("WTData", sql.Database);
            Assert.False(sql.IsAccess);

            // GetTempFileName creates the file, so this path exists and DataSourceNotFound stays
            // false. The same path with ".missing" appended has no file behind it.
            string file = Path.GetTempFileName();
            var access = new GenericDataSource(file);
            Assert.Equal(ConnectionTypes.MSJet, access.ConnectionType);
            Assert.True(access.IsAccess);
            Assert.False(access.DataSourceNotFound);
            Assert.Equal(file, access.OdbcConnectionString);
            Assert.True(new GenericDataSource(file + ".missing").DataSourceNotFound);
        }
    }
}
