/*
 * Exercises the data layer on the shared "App" fixture. A front end file resolves the data file it
 * links to, and entity classes insert, update, load and delete rows there. Jet SQL with TOP and
 * named parameters runs through the OleDb dialect provider. The language file supplies messages
 * and captions, and a dummy language falls back to the text it is given.
 */
using System.IO;
using System.Linq;
using GalviDex.Base;
using GalviDex.Platform.WTEntities;
using Xunit;

namespace GalviDex.Tests
{
    /// <summary>
    /// Joining the "App" collection makes xUnit share one AppFixture with the other App test
    /// classes and keeps them from running in parallel with each other.
    /// </summary>
    [Collection("App")]
    public class DataTests
    {
        private readonly AppFixture app;

        public DataTests(AppFixture app)
        {
            this.app = app;
        }

        [Fact]
        public void FrontEndLinksToTheDataFileThroughWhichTheOrmWrites()
        {
            WTDataProvider frontEnd = WTDataProvider.GetInstance(Path.Combine(app.DataDir, "LanriNor.mde"));
            // The front end's link named WTData leads to the provider of the .mdb it points at.
            // Every entity below is written through that provider, not through the front end file.
            WTDataProvider wtdp = frontEnd.GetInstanceForLink("WTData");
            Assert.EndsWith("WTData.mdb", wtdp.Datasource);

            var user = new AppUser(wtdp) { Name = "Tester" };
            user.DBInsert();
            Assert.True(user.AppUserId > 0);
            // The hash is set after DBInsert so that the update path is covered too. After
            // reloading, the same password is hashed again and must equal the stored hash, so
            // CreatePasswordHash has to give the same result for the same user and password.
            user.PHash = user.CreatePasswordHash("secret");
            user.DBUpdate();

            var users = new AppUsers(wtdp);
            users.Load();
            var stored = users.Single(u => u.Name == "Tester");
            Assert.Equal(user.AppUserId, stored.AppUserId);
            Assert.Equal(stored.CreatePasswordHash("secret"), stored.PHash);
            Assert.Contains(users, u => u.Name == "Admin");

            stored.DBDelete();
            // Once DBDelete has run, the name lookup returns null instead of throwing.
            Assert.Null(AppUser.GetUserByName(wtdp, "Tester"));
        }

        [Fact]
        public void JetSqlWithTopAndParametersRunsOnTheDataFile()
        {
            WTDataProvider wtdp = WTApplication.WTDP;
            Assert.IsType<WTOleDbDialectQueryProvider>(WTGenericQueryProvider.GetInstance(wtdp));
            // The names array and the values array are paired by position with the @Name
            // placeholder in the SQL text.
            using (var dt = wtdp.OpenDataTable("SELECT TOP 1 Name FROM AppUsers WHERE Name = @Name ORDER BY AppUserId", new[] { "@Name" }, new object[] { "Admin" }))
                Assert.Equal("Admin", dt.Rows.Cast<System.Data.DataRow>().Single()[0]);
        }

        [Fact]
        public void MessagesAndCaptionsComeFromTheLanguageFile()
        {
            WTLanguage lang = WTLanguage.GetInstance("WTT");
            Assert.False(string.IsNullOrEmpty(lang.GetMsg(2)));
            Assert.Equal("Change password", lang.GetEntry("ChangePassword", "ChangePassword").Caption);
            // An unknown message number throws WTRecordNotFoundException rather than returning
            // empty text.
            Assert.Throws<WTRecordNotFoundException>(() => lang.GetMsg(999));
            Assert.Equal("Not loaded yet", WTLanguage.GetDummyInstance().GetMsg(MsgNames.WTT_QReallyDeleteRole, "Not loaded yet"));   // no language file: the given text
        }
    }
}
