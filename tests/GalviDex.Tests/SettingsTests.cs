/*
 * Tests three settings services, each obtained from LanriNorApp.GetInstance and each run through a
 * sequence of steps that depend on one another. The licence server test switches between server,
 * backup and local modes and checks what lands in the registry and what the model reads back,
 * along with the results returned for an unchanged choice and for an empty name. The
 * revision-control test saves flags and a mode into the AppSettings table, queries the table
 * directly, and checks that ISO and FDA exclude each other. The expert test resolves a supplier's
 * executable, runs it and inspects the record file that sits next to it.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using GalviDex.Base;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Platform;
using GalviDex.Platform.Business.BusinessFacade;
using GalviDex.Shared.Enums;
using Microsoft.Win32;
using Xunit;

namespace GalviDex.Tests
{
    /// <summary>Licence server, revision-control settings and supplier experts.</summary>
    [Collection("App")]
    public class SettingsTests
    {
        /// <summary>
        /// This is the registry key whose LicenseServer value the service writes and the assertions
        /// read.
        /// </summary>
        private const string Datos = @"HKEY_LOCAL_MACHINE\Software\Datos";

        [Fact]
        public void LicenceServerChoiceRunsTheSetterAndIsReadBack()
        {
            var service = LanriNorApp.GetInstance<ISentinelServerService>();
            // Each read builds a fresh model from the service, so the assertions see stored state
            // rather than a model left over from an earlier step.
            Func<SentinelServerModel> read = () => service.GetSentinelServerModel(new SentinelServerModel());
            // The choice starts from the current stored model, sets the three mode flags, replaces
            // the server name only when one is given, and saves it.
            Func<bool, bool, bool, string, ResultEnum> choose = (local, backup, server, name) =>
            {
                var m = read();
                m.IsLocal = local; m.IsBackup = backup; m.IsServer = server;
                if (name != null) m.CurrentServer = name;
                return service.AddUpdateServer(m);
            };
            // A random eight-character name means a value left by an earlier run cannot satisfy
            // the registry assertion.
            string named = "lic-" + Guid.NewGuid().ToString("N").Substring(0, 8);

            Assert.Equal(ResultEnum.OK, choose(false, false, true, named));
            Assert.Equal(named, Registry.GetValue(Datos, "LicenseServer", null));
            Assert.True(read().IsServer);

            // Backup mode writes a fixed host name to the registry, yet the model still offers the
            // previously named server.
            Assert.Equal(ResultEnum.OK, choose(false, true, false, null));
            Assert.Equal("sentinel.lanrinor.com", Registry.GetValue(Datos, "LicenseServer", null));
            var backup = read();
            Assert.True(backup.IsBackup);
            Assert.Equal(named, backup.CurrentServer);          // the named server is offered again

            Assert.Equal(ResultEnum.OK, choose(true, false, false, null));
            Assert.Equal("nosentinelserver", Registry.GetValue(Datos, "LicenseServer", null));
            Assert.True(read().IsLocal);

            // This repeats the local choice that is already stored; that step must come first for
            // Abort to be returned.
            Assert.Equal(ResultEnum.Abort, choose(true, false, false, null));   // no change: the dialog closes
            // A server choice with an empty name returns None and leaves the registry at the local
            // value, as the next line checks.
            Assert.Equal(ResultEnum.None, choose(false, false, true, ""));      // registry did not follow: message 36
            Assert.Equal("nosentinelserver", Registry.GetValue(Datos, "LicenseServer", null));
        }

        [Fact]
        public void RevisionControlSettingsLandInAppSettingsAndComeBack()
        {
            var service = LanriNorApp.GetInstance<IRCSettingsService>();
            var model = service.GetModel<UpdateRCSettingsModel>();
            model.CheckParts = true;
            model.CheckTools = false;
            model.CheckToollists = true;
            model.IsModeISO = true;
            // Setting FDA after ISO clears ISO inside the model before anything is saved.
            model.IsModeFDA = true;                 // ISO and FDA exclude each other
            Assert.False(model.IsModeISO);
            service.UpdateRCSettings(model);

            // The table is queried directly, so the test checks what was stored and not only what
            // the service reads back.
            using (DataTable dt = WTApplication.WTDP.OpenDataTable("SELECT Setting, ValB, ValL FROM AppSettings"))
            {
                // The dictionary is keyed by setting name; ToDictionary throws if a name appears
                // twice.
                var rows = dt.Rows.Cast<DataRow>().ToDictionary(r => (string)r["Setting"], r => r);
                Assert.True(Convert.ToBoolean(rows["TrackParts"]["ValB"]));
                Assert.False(Convert.ToBoolean(rows["TrackTools"]["ValB"]));
                Assert.True(Convert.ToBoolean(rows["TrackToolLists"]["ValB"]));
                // With FDA chosen, the mode is stored as TrackMode 2 in the ValL column.
                Assert.Equal(2, Convert.ToInt32(rows["TrackMode"]["ValL"]));
            }

            var reopened = service.GetModel<UpdateRCSettingsModel>();
            Assert.True(reopened.CheckParts && reopened.CheckToollists && !reopened.CheckTools);
            Assert.True(reopened.IsModeFDA && !reopened.IsModeISO);

            // Clearing both modes leaves the stored TrackMode untouched, so FDA is still read back
            // after this save.
            reopened.IsModeFDA = false;             // neither mode: TrackMode stays
            reopened.CheckParts = false;
            service.UpdateRCSettings(reopened);
            Assert.True(service.GetModel<UpdateRCSettingsModel>().IsModeFDA);

            reopened.IsModeISO = true;
            service.UpdateRCSettings(reopened);
            var iso = service.GetModel<UpdateRCSettingsModel>();
            // ISO is now stored, and the CheckParts value cleared by the previous save persisted.
            Assert.True(iso.IsModeISO && !iso.CheckParts);
        }

        [Fact]
        public void ExpertOfASupplierRunsWithItsArgumentsOrIsNotInstalled()
        {
            var service = LanriNorApp.GetInstance<IExpertService>();
            var model = service.GetModel<ExpertSelectModel>("Tool");
            // The count is a lower bound only; the test relies just on items 2 and 3 and on which
            // items are visible.
            Assert.True(model.ExpertItems.Count >= 9);  // the form's nine tiles
            var demo = model.ExpertItems.Single(e => e.Nr == 2);
            var other = model.ExpertItems.Single(e => e.Nr == 3);
            // The expert's file path is built from ExpertsDirectory and its executable name.
            Assert.Equal(Path.Combine(ExpertFacade.ExpertsDirectory, "DemoSupplier.exe"), demo.FullFilePath);
            Assert.Equal(2, model.ExpertItems.Count(e => e.IsVisible));

            // The record file sits next to the executable with a .runs.txt extension; it is
            // deleted first so that only this run's line can be read.
            string record = Path.ChangeExtension(demo.FullFilePath, ".runs.txt");
            File.Delete(record);
            Assert.True(service.FindFile(demo));
            service.Run(demo);
            string line = File.ReadAllLines(record).Single();
            Assert.Contains("/entity:Tool", line);
            Assert.Contains("/Instance:WTExperts.NET", line);
            // The database path is expected inside one quoted argument, so spaces in it do not
            // split the argument.
            Assert.Contains($"\"/Database:{WTIO.LanriNorMDEPath}\"", line);   // one argument, though the path has spaces

            Assert.False(service.FindFile(other));      // the form says "not installed"
            // An item that is not visible also has no file to find.
            Assert.False(service.FindFile(model.ExpertItems.First(e => !e.IsVisible)));
        }
    }
}
