/*
 * Tests of components that run against the application database the shared App fixture has opened
 * (WTApplication.WTDP) and against fresh database files from AppFixture.MakeDatabase. The two
 * catalog tests fill a separate WTData.mdb as the catalog, import it with
 * CatalogFactory.GetCatalog(...).Import, and check which columns come from the catalog and which
 * keep the user's values. The other tests round-trip a picture through WTComp and an NC file
 * through two WTDNC buffers. The last test reads a message and a caption from WTLang.mde through
 * WTLanguageDotNet.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;
using GalviDex.Base;
using GalviDex.Base.COMInterop;
using GalviDex.Platform.Catalog;
using Xunit;

namespace GalviDex.Tests
{
    /// <summary>
    /// The App collection shares one AppFixture, and so one application database, among all these
    /// tests. Rows they add to WTApplication.WTDP stay there for the tests that run after them.
    /// </summary>
    [Collection("App")]
    public class ComponentsTests
    {
        [Fact]
        public void CatalogImportTakesThePickedOwnerOnlyAndKeepsTheUsersRemark()
        {
            // A fresh set of database files, so changes made to this catalog do not reach the
            // application database or other tests.
            string cat = Path.Combine(AppFixture.MakeDatabase(), "WTData.mdb");
            var catDp = WTDataProvider.GetInstance(cat, openConnectionImmediately: true);
            foreach (int o in new[] { 20, 21 })
            {
                catDp.ExecuteNonQuery($"INSERT INTO Owner (Nr, Description) VALUES ({o}, 'Owner {o}')");
                // IDs are owner * 65536 + 1. For owner 20 that is 1310721, the ID of the part put
                // into the application database below, so the import meets an existing row. Owner
                // 21 is there only to show that the import leaves out the catalog's other owners.
                catDp.ExecuteNonQuery($"INSERT INTO Groups (ID, OwnerNr, Nr, Pos, Name1, UpperGroup) VALUES ({o * 65536 + 1}, {o}, 1, 1, 'Group {o}', -1)");
                catDp.ExecuteNonQuery($"INSERT INTO Parts (ID, OwnerNr, Nr, GroupID, Descript) VALUES ({o * 65536 + 1}, {o}, 1, {o * 65536 + 1}, 'Part {o}')");
            }
            var db = WTApplication.WTDP;
            // The user's earlier copy of catalog part 1310721, with a remark in URem that the
            // import must keep.
            db.ExecuteNonQuery("INSERT INTO Parts (ID, OwnerNr, Nr, Descript, URem) VALUES (1310721, 20, 1, 'Old part', 'My remark')");
            var tables = new List<string> { "Owner", "Groups", "Parts" };

            CatalogFactory.GetCatalog(db, 20, true).Import(cat, tables);
            catDp.ExecuteNonQuery("UPDATE Parts SET Descript = 'Part 20 v2'");
            // The second import runs after the catalog text has changed. It checks that importing
            // over rows already imported updates them instead of adding new rows.
            CatalogFactory.GetCatalog(db, 20, true).Import(cat, tables);

            Assert.Equal("Part 20 v2 My remark", db.ExecuteScalar("SELECT Descript & ' ' & URem FROM Parts WHERE OwnerNr = 20"));
            // Expects one part and one group for owner 20 after both imports. The third number is
            // the sum of the owner, group and part rows of owner 21, so it must be 0.
            Assert.Equal("1 1 0", db.ExecuteScalar("SELECT (SELECT COUNT(*) FROM Parts WHERE OwnerNr = 20) & ' ' & (SELECT COUNT(*) FROM Groups WHERE OwnerNr = 20) & ' ' & " +
                "((SELECT COUNT(*) FROM Owner WHERE Nr = 21) + (SELECT COUNT(*) FROM Groups WHERE OwnerNr = 21) + (SELECT COUNT(*) FROM Parts WHERE OwnerNr = 21))"));
            Assert.True(Platform.WTEntities.Group.IsPosIntegrityOK(db));
        }

        [Fact]
        public void CatalogMasksTakeTheCatalogTextButKeepTheUserCaptions()
        {
            string cat = Path.Combine(AppFixture.MakeDatabase(), "WTData.mdb");
            // In the catalog, mask 2 gets both a new text and a caption in U1Cmt; in the
            // application only the caption is changed.
            WTDataProvider.GetInstance(cat, openConnectionImmediately: true).ExecuteNonQuery("UPDATE Masks SET [Text] = 'Mills', U1Cmt = 'Coating' WHERE Nr = 2");
            var db = WTApplication.WTDP;
            db.ExecuteNonQuery("UPDATE Masks SET U1Cmt = 'My shelf' WHERE Nr = 2");

            CatalogFactory.GetCatalog(db, 1, true).Import(cat, new List<string> { "Masks" });

            // The text must come from the catalog, while U1Cmt keeps the application's value.
            Assert.Equal("Mills My shelf", db.ExecuteScalar("SELECT [Text] & ' ' & U1Cmt FROM Masks WHERE Nr = 2"));
        }

        [Fact]
        public void PictureRoundTripsThroughWTComp()
        {
            var ms = new MemoryStream();
            using (var bmp = new Bitmap(40, 20))
            {
                using (var g = Graphics.FromImage(bmp)) g.Clear(Color.Red);
                bmp.Save(ms, ImageFormat.Png);
            }
            var wtc = new WTComp();
            wtc.set_bin_data(ms.ToArray());
            string png = Path.GetTempFileName() + ".png", dxf = Path.GetTempFileName() + ".dxf";
            // Written at the bitmap's own 40 by 20 size, which read_picture is expected to give
            // back.
            wtc.write_png(png, 40, 20, 100);
            wtc.write_dxf(dxf, WTComp.XMLConfigFileName, null);

            using (var img = Image.FromStream(new MemoryStream(new WTComp().read_picture(png))))
                Assert.Equal(new Size(40, 20), img.Size);
            // Only the aspect ratio of the picture read from the DXF is checked. It must be near
            // the 2 of 40 by 20, within 1.8 to 2.2.
            using (var img = Image.FromStream(new MemoryStream((byte[])new WTComp().read_dxf(dxf, "PicDraft1", WTComp.XMLConfigFileName))))
                Assert.InRange((double)img.Width / img.Height, 1.8, 2.2);
        }

        [Fact]
        public void NcFileGoesThroughDncBufferToDeviceAndBack()
        {
            string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "dnc-" + Guid.NewGuid().ToString("N"))).FullName;
            string nc = Path.Combine(dir, "part.nc"), back = Path.Combine(dir, "back.nc");
            File.WriteAllText(nc, "O1234\r\nG0 X0 Z0\r\nM30\r\n");
            var dnc = WTDNC.GetInstance();
            // The settings are INI-style text; PortFolder names a folder under this test's own
            // directory as the port.
            dnc.SetSettings(Encoding.UTF8.GetBytes("[Machine]\nPortFolder=" + Path.Combine(dir, "port") + "\n"));
            var done = new List<WTDNCResponse>();
            string received = null;
            // OnDone reports each finished step in order; its name argument is kept only for
            // ReceiveDone.
            dnc.OnDone += (resp, name) => { done.Add(resp); if (resp == WTDNCResponse.ReceiveDone) received = name; };

            // Buffer 1 loads and sends part.nc; buffer 2 reads from the device and saves what it
            // got as back.nc, which is then compared with the file sent.
            dnc.BufferNew(1);
            dnc.LoadFile(1, nc);
            dnc.Send(1);
            dnc.BufferNew(2);
            dnc.Read(2);
            dnc.SaveFile(2, back);

            Assert.Equal("FileLoadDone SendDone ReceiveDone FileSaveDone", string.Join(" ", done));
            Assert.Equal(File.ReadAllText(nc), File.ReadAllText(back));
            // The name reported with ReceiveDone is expected to be O1234, the file's first line.
            Assert.Equal("O1234", received);
        }

        [Fact]
        public void CaptionAndMessageComeFromTheLanguageDatabase()
        {
            IComInteropWTLanguage lang = new WTLanguageDotNet();
            // MakeDatabase gives this test its own language database, untouched by the other
            // tests.
            Assert.True(lang.Initialize(Path.Combine(AppFixture.MakeDatabase(), "WTLang.mde"), "Admin", "WTT"));
            Assert.Equal("Create a new record?", lang.GetMsg(2));
            // GetEntry gives an array; its first element is expected to hold the caption of
            // cmtOldPwd.
            Assert.Equal("Old password", lang.GetEntry("WTT", "ChangePassword", "cmtOldPwd")[0]);
        }
    }
}
