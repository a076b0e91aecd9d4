/*
 * Drives the licence, logistics setup and account services, resolved from LanriNorApp, against the
 * shared data file of the App fixture. The logistics and account tests seed a part with its
 * accounts and actions through the private helpers, which write with parameterized SQL through
 * WTApplication.WTDP. They read results back with Rows, Scalar and Text. Dialogs.During catches
 * message boxes by closing them from a WinForms timer while a service call runs. Background work
 * of the setup service is awaited by pumping messages until its state or progress changes, for a
 * bounded number of rounds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using GalviDex.Base;
using GalviDex.Business.Interfaces;
using GalviDex.Models;
using GalviDex.Platform;
using GalviDex.Platform.WTEntities;
using GalviDex.Shared.Enums;
using Xunit;

namespace GalviDex.Tests
{
    /// <summary>
    /// Licences, logistics setup, accounts and actions, driven through the program's kernel.
    /// Each test makes its own rows (numbers by test: 1600.., 1700.., …) with site stock matching their history;
    /// only the fix test makes a difference, on the highest part ID, because the analysis lists every part
    /// from the first wrong one on.
    /// </summary>
    [Collection("App")]
    public class LogisticsTests
    {
        /// <summary>
        /// Tests compare shown box texts with these strings verbatim.
        /// </summary>
        private const string Refused = "The licence code you entered could not be added.";
        private const string NothingOnClipboard = "No valid licence information was found on the clipboard.";

        // ---------------------------------------------------------------- licences

        [Fact]
        public void InvalidCodeIsRefusedAndOverviewListsTheModulesUnregistered()
        {
            // GetModel hands back a model that the service fills and reads, so its properties
            // carry the outcome of LicenseAdd.
            var licences = LanriNorApp.GetInstance<ILicenseService>();
            var add = licences.GetModel<LicenseAddModel>();
            // Reset first, because the counter survives between tests, so that this one refusal
            // counts from 0 to 1.
            add.IllegalLicenseCount = 0;
            add.TxtCode = "ABCDE-12345-FGHIJ";

            // During returns the texts in the order the boxes were closed, and exactly one refusal
            // box is expected.
            Assert.Equal(new[] { Refused }, Dialogs.During(() => licences.LicenseAdd(add)));
            Assert.False(add.IsSuccessful);
            Assert.Equal(1, add.IllegalLicenseCount);
            Assert.Equal("ABCDE-12345-FGHIJ", add.TxtCode);
            // A refused code writes no row to Licenses.
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM Licenses"));

            var overview = licences.GetModel<LicenseControlModel>();
            Assert.Empty(overview.Licenses);
            // With Licenses empty, all ten modules listed here are offered for registration, in
            // this order.
            Assert.Equal(new[] { "CNC Archive 2017", "CNC Module 2017", "LanriNor 2017", "Logistics 2017", "Logistics Multiple Stores",
                "MEM 2017", "Presetting 2017", "Process 2017", "RCTool 2017", "Reporting 2017" }, overview.AvLicenses);
            // Without any licence row the global licence is invalid and its mode is not
            // Professional.
            Assert.False(WTLicense.IsWTLicenseValid);
            Assert.NotEqual(WTKeyLicense.Professional, WTLicense.WTLicenseMode);
        }

        [Fact]
        public void PastedCodesOfALicenceBlockMustBeValid()
        {
            var licences = LanriNorApp.GetInstance<ILicenseService>();
            var add = licences.GetModel<LicenseAddModel>();
            Clipboard.SetText("some text");                     // no licence block: nothing is added, and the box says so
            // The success text lists the updated modules after the newline. Plain text holds no
            // module, so nothing follows the newline.
            Assert.Equal(new[] { "Licence added or updated for\n" }, Dialogs.During(() => licences.LicensePaste(add)));
            Assert.True(add.IsSuccessful);

            // Header, one prefixed code line and footer form a licence block. Its code is not
            // valid, so the box says nothing usable was found and IsSuccessful turns false.
            Clipboard.SetText(string.Join(Environment.NewLine, ModuleLicense.PasteHeader, ModuleLicense.PastePreTxt + "XXXX-YYYY", ModuleLicense.PasteFooter));
            Assert.Equal(new[] { NothingOnClipboard }, Dialogs.During(() => licences.LicensePaste(add)));
            Assert.False(add.IsSuccessful);
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM Licenses"));
        }

        [Fact]
        public void AfterTooManyWrongCodesNoCodeIsCheckedUntilRestart()
        {
            var licences = LanriNorApp.GetInstance<ILicenseService>();
            // Starting at 5, one more wrong code brings the count to 6. From 6 on, codes are no
            // longer checked.
            var add = new LicenseAddModel { IllegalLicenseCount = 5, TxtCode = "WRONG-1" };
            try
            {
                Assert.Equal(new[] { Refused }, Dialogs.During(() => licences.LicenseAdd(add)));
                Assert.Equal(6, add.IllegalLicenseCount);

                add.TxtCode = "WRONG-2";
                // At 6 the code is not checked: no box appears, the count stays 6 and nothing is
                // added.
                Assert.Empty(Dialogs.During(() => licences.LicenseAdd(add)));
                Assert.False(add.IsSuccessful);
                Assert.Equal(6, add.IllegalLicenseCount);
                // Refresh is the call that tells the user about the blocked state.
                Assert.Equal(new[] { "Too many wrong licence codes have been entered. Please restart LanriNor." },
                    Dialogs.During(() => licences.Refresh(add)));
            }
            finally
            {
                add.IllegalLicenseCount = 0; // the counter is static: other tests start from 0
            }
        }

        // ---------------------------------------------------------------- logistics setup

        [Fact]
        public void StockDifferenceIsFoundAndFixedThenMovementsAreDeleted()
        {
            // The defaults 10/6 match the seeded history, where 10 are received and 4 of them
            // issued, leaving 6 available.
            SeedStock(1900);
            Sql("UPDATE SiteParts SET Stock = @Stock, Available = @Available WHERE PartID = @PartID", 12, 12, 1900); // history says 10/6

            var setup = LanriNorApp.GetInstance<ILogisticsSetupService>();
            // Only a positive return is required here. The analysis result comes later, once the
            // state leaves Analysis.
            Assert.True(setup.Analyze() >= 1);
            WaitWhile(setup, LogisticsSetupAnalysisState.Analysis);
            Assert.Equal(LogisticsSetupAnalysisState.AnalysisDone, setup.GetAnalysisState());
            // Part 1900 is the single wrong part. Parts seeded by the other tests match their
            // history, so they add no errors.
            Assert.Equal(1, setup.GetErrorCount());

            Assert.Equal(1, setup.Fix());
            WaitWhile(setup, LogisticsSetupAnalysisState.Fixing);
            Assert.Equal(LogisticsSetupAnalysisState.FixingDone, setup.GetAnalysisState());
            Assert.Equal("Check finished, 1(1) stock values were fixed.", setup.GetResultMessage());
            // Fix rewrites the stored values from the history, turning 12/12 back into 10/6.
            Assert.Equal("10/6", Text("SELECT Stock || '/' || Available FROM SiteParts WHERE PartID = 1900"));

            // A commission row is added so that DeleteMovements can be seen to clear Commissions
            // as well.
            Sql("INSERT INTO Commissions (Nr, Caption) VALUES (@Nr, @Caption)", 1900, "C-1900");
            // After this call the logistics record count, the Commissions table and the part's
            // site stock all read zero.
            setup.DeleteMovements();
            Assert.Equal(0L, setup.GetLogisticsRecordCount());
            Assert.Equal(0L, Scalar("SELECT COUNT(*) FROM Commissions"));
            Assert.Equal("0/0", Text("SELECT Stock || '/' || Available FROM SiteParts WHERE PartID = 1900"));
        }

        [Fact]
        public void CompressionFoldsThePeriodsDoneMovementsAndKeepsTheStock()
        {
            // Available is 4 because the extra issue below is counted too: 10 received, minus 4,
            // minus 2.
            SeedStock(1800, stock: 10, available: 4);
            // Issue of 2 from stock 1800 to machine 1801, done, dated inside the period that is
            // compressed next.
            AddAction(1803, WTActionTypes.Issue, 1800, 1801, 1800, 2, WTActionStates.Done, new DateTime(2024, 2, 3));
            var setup = LanriNorApp.GetInstance<ILogisticsSetupService>();
            // Record count before compression. Afterwards exactly one row fewer is expected.
            long records = setup.GetLogisticsRecordCount();

            // All four actions of part 1800 fall in the period. The planned purchase stays as it
            // is. The three done movements become two rows texted "compressed": the issues 4 + 2
            // fold into one row of 6, and the receipt of 10 into another. Three rows become two,
            // one record fewer.
            setup.CompressLogistics(new CompressLogisticsModel { Start = new DateTime(2024, 1, 1), End = new DateTime(2024, 3, 31), MovementsText = "compressed" });
            // Waits until progress reaches the step count, or for at most 300 rounds of 20 ms
            // (about 6 s), pumping the message loop between checks.
            for (int i = 0; i < 300 && setup.GetCompressLogisticsProgress() < setup.GetCompressLogisticsProgressStepCount(); i++) { Application.DoEvents(); Thread.Sleep(20); }

            Assert.Equal(records - 1, setup.GetLogisticsRecordCount());
            Assert.Equal(new[] { "1:6:0:compressed", "3:6:1:action 1802", "5:10:0:compressed" }, Rows(
                "SELECT ActionTypeNr || ':' || [Value] || ':' || State || ':' || [Text] FROM Actions WHERE PartID = 1800 ORDER BY ActionTypeNr"));
            setup.Analyze();
            WaitWhile(setup, LogisticsSetupAnalysisState.Analysis);
            // The folded rows keep the totals the stored stock was built from, so a new analysis
            // finds no error.
            Assert.Equal(0, setup.GetErrorCount());
        }

        [Fact]
        public void ExportListsTheMovementsOfThePeriodForTheReportingProgram()
        {
            // Available 4 = 10 − 4 − 1 − 1, counting the two extra issues below.
            SeedStock(1700, stock: 10, available: 4);
            AddAction(1703, WTActionTypes.Issue, 1700, 1701, 1700, 1, WTActionStates.Done, new DateTime(2024, 6, 15, 14, 0, 0));
            AddAction(1704, WTActionTypes.Issue, 1700, 1701, 1700, 1, WTActionStates.Done, new DateTime(2024, 6, 16, 9, 0, 0));
            // A unique file name, so the test cannot read an export left over from an earlier run.
            string file = Path.Combine(Path.GetTempPath(), "gdx-" + Guid.NewGuid().ToString("N") + ".csv");

            // Both extra issues lie in the given period, while the seeded actions of part 1700 lie
            // outside it.
            LanriNorApp.GetInstance<ILogisticsSetupService>().ExportMovements(file, @"Reports\Stock.rpt", new DateTime(2024, 6, 15), new DateTime(2024, 6, 16));

            // The export first writes the Nr of each movement in the period to WTDIDList, and the
            // reporting run works from that list.
            Assert.Equal(new[] { "1703", "1704" }, Rows("SELECT ID FROM WTDIDList"));
            // The file is written outside this process, so the test polls up to 200 × 100 ms for
            // it to appear, then waits 300 ms more for writing to end.
            for (int i = 0; i < 200 && !File.Exists(file); i++) Thread.Sleep(100);
            Thread.Sleep(300);
            var exported = File.ReadAllLines(file);                 // the reporting program's export
            Assert.Equal(new[] { "Nr=1703", "Nr=1704" }, exported.Where(l => l.StartsWith("Nr=")).Select(l => l.Split(';')[0]));
            Assert.Contains("2 rows of Actions", exported);
            // The chosen path is also stored under the user's LanriNor registry key as
            // LogisticsExportFile.
            Assert.Equal(file, WTDataExchange.GetRegistry(@"HKEY_CURRENT_USER\Software\LanriNor\LanriNor", "LogisticsExportFile"));
        }

        // ---------------------------------------------------------------- accounts and actions

        [Fact]
        public void PartBalanceStatementOfTwoActionsAndAnActionUpdated()
        {
            SeedStock(1600);
            var accounts = LanriNorApp.GetInstance<IAccountService>();

            // 16001 is the part's UNr, 1600 × 10 + 1.
            var balance = new AccountBalancePartModel { FilterText = "16001" };
            accounts.UpdateViewModel(balance);
            // Stock holds 10 received − 4 issued = 6, and the machine holds the 4 issued. Only
            // these two accounts are listed for the part.
            Assert.Equal(new[] { "1600 stock 6", "1601 machine 4" }, balance.TableItems.Select(i => i.AccountCaption + " " + i.AccountBalance));

            var statement = accounts.GetAccountStatementModel();
            // Account entries carry the Nr as Id and the "Nr caption" text written by SeedStock.
            Assert.Contains(statement.Accounts, a => a.Id == 1600 && a.Text == "1600 stock");
            statement.SelectAll = false;
            statement.SelectedAccount = 1600;
            statement.OnlyActive = false;
            // Account 1600 takes part in only the two done actions. The planned purchase moves
            // between 1602 and 1603, so it is left out even with OnlyActive false.
            Assert.Equal(new[] { "1600 2024-02-01 16001 10 1602 supplier>1600 stock", "1601 2024-02-02 16001 4 1600 stock>1601 machine" },
                accounts.LoadTransactions(statement).Select(r => $"{r.ActionsNo} {r.Date:yyyy-MM-dd} {r.ItemNo} {r.Amount} {r.From}>{r.To}"));

            accounts.SetActiveAction(1602); // the planned purchase: its debit is booked from its amount
            var action = accounts.LoadAction(new ActionModel());
            // Debit is still 0 as seeded. UpdateDebitOnPlannedPurchase copies the amount, 6, into
            // it.
            Assert.Equal(0, action.Debit);
            accounts.UpdateDebitOnPlannedPurchase(action);
            accounts.UpdateAction(action);
            // Only Debit changes: value 6, debit 6, text, accounts 1602>1603, part 1600 and state
            // stay as seeded.
            Assert.Equal("6|6|action 1602|1602>1603|1600|1", Text(
                "SELECT [Value] || '|' || Debit || '|' || [Text] || '|' || AccountNrFrom || '>' || AccountNrTo || '|' || PartID || '|' || State FROM Actions WHERE Nr = 1602"));
        }

        [Fact]
        public void PartIsFoundByNumberOrIdAndTheStatementFiltersActiveMovementsOfAPart()
        {
            SeedStock(1620);
            var accounts = LanriNorApp.GetInstance<IAccountService>();

            // The UID "P-16201" finds the same part as its UNr and writes that UNr back into the
            // model.
            var balance = new AccountBalancePartModel { FilterText = "P-16201" };
            accounts.UpdateViewModel(balance);
            Assert.Equal(16201, balance.UNr);
            Assert.Equal(2, balance.TableItems.Count);
            var unknown = new AccountBalancePartModel { FilterText = "nosuch" };
            accounts.UpdateViewModel(unknown);
            // An unknown text gives this message and an empty table instead of throwing.
            Assert.Equal(new[] { "No part has this number." }, unknown.ExMessages);
            Assert.Empty(unknown.TableItems);

            // With SelectAll and a filter on the part, all three of its actions are listed, the
            // planned one included, because OnlyActive is false.
            var statement = new AccountStatementModel { SelectAll = true, SelectFilter = "16201", OnlyActive = false };
            Assert.Equal(new[] { 1620, 1621, 1622 }, accounts.LoadTransactions(statement).Select(r => r.ActionsNo));
            statement.SelectFilter = "P-16201";
            statement.OnlyActive = true;
            // OnlyActive drops the two done actions and keeps only the planned purchase 1622. The
            // UID filters the same way the UNr does.
            Assert.Equal(new[] { 1622 }, accounts.LoadTransactions(statement).Select(r => r.ActionsNo));
        }

        [Fact]
        public void ActionShowsItsRoleCaptionAndCommissionAndStaysLockedWithoutProfessionalLicence()
        {
            SeedStock(1640);
            // The address and commission are tied to the planned purchase 1642, so LoadAction can
            // show their captions.
            Sql("INSERT INTO Addresses (Nr, Caption) VALUES (@Nr, @Caption)", 1640, "Tools Inc");
            Sql("INSERT INTO Commissions (Nr, Caption, AddressNr, State) VALUES (@Nr, @Caption, @AddressNr, @State)", 1640, "C-1640", 1640, 2);
            Sql("UPDATE Actions SET CommissionNr = @CommissionNr, AddressNr = @AddressNr WHERE Nr = @Nr", 1640, 1640, 1642);
            // This role move has the same type and accounts as action 1642 (purchase from 1642 to
            // 1643), and its caption shows up as the action's caption.
            AddRoleActionAccount(1640, WTActionTypes.Purchase, 1642, 1643, "Order 1640");
            var accounts = LanriNorApp.GetInstance<IAccountService>();

            accounts.SetActiveAction(1642);
            var purchase = accounts.LoadAction(new ActionModel());
            Assert.Equal("Order 1640", purchase.CaptionText);
            Assert.Equal(16711680, ColorTranslator.ToOle(purchase.CaptionColor));
            Assert.Equal("C-1640", purchase.CommissionCaption);
            Assert.Contains(purchase.Addresses, a => a.Id == 1640 && a.Text == "Tools Inc");
            Assert.True(purchase.PlannedVisibility && purchase.CommissionDataVisibility);
            // With no licence rows present, each of these locks is set.
            Assert.True(purchase.ValueLock && purchase.TextLock && purchase.MIDLock && purchase.AddressLock && purchase.PriceLock);

            accounts.SetActiveAction(1641);
            var issue = accounts.LoadAction(new ActionModel());
            // Issue 1641 has no matching role move, so its caption is empty.
            Assert.Equal("", issue.CaptionText);
            Assert.True(issue.DoneVisibility);
            Assert.False(issue.CommissionDataVisibility);
        }

        [Fact]
        public void RoleActionAccountListShowsTheRolesMovesOrError233()
        {
            SeedStock(1660);
            // A role move for issues from stock 1660 to machine 1661.
            AddRoleActionAccount(1660, WTActionTypes.Issue, 1660, 1661, "Issue 1660");
            var accounts = LanriNorApp.GetInstance<IAccountService>();

            var list = new RoleActionAccountSelectModel { TxtFilter = "1660" };
            // Restricts the list to the Issue and Return types.
            accounts.SetCurrentActionTypes(list, new[] { (int)WTActionTypes.Issue, (int)WTActionTypes.Return });
            Assert.True(accounts.LoadData(list));
            // Each row reads Nr, caption, OLE caption colour and type number. Only the 1660 move
            // matches both the filter and the types.
            Assert.Equal(new[] { "1660 Issue 1660 255 1" }, list.TableItems.Select(i => $"{i.Id} {i.Text} {i.OleCaptionColor} {i.ActionTypeNr}"));

            // With Cancel as the active type and no filter, LoadData returns false, reports code
            // 233 and leaves the table empty.
            accounts.SetActiveActionType((int)WTActionTypes.Cancel);
            var none = new RoleActionAccountSelectModel();
            Assert.False(accounts.LoadData(none));
            Assert.Equal(new[] { 233 }, none.ErrorCodes);
            Assert.Empty(none.TableItems);
        }

        // ---------------------------------------------------------------- helpers

        /// <summary>
        /// Part b (UNr b*10+1, UID P-…) with accounts b stock, b+1 machine, b+2 supplier, b+3 ordered, and the
        /// actions b: 10 from supplier into stock, b+1: 4 issued to the machine (both done), b+2: a planned
        /// purchase of 6; its stock at site 1 as the history says unless told.
        /// </summary>
        private static void SeedStock(int b, int stock = 10, int available = 6)
        {
            // ID and Nr both equal b. For b = 1600, UNr is 16001 and UID is "P-16001", the values
            // the account tests filter by.
            Insert("Parts", new { ID = b, OwnerNr = 0, Nr = b, UNr = b * 10 + 1, UID = $"P-{b * 10 + 1}", Descript = "Part " + b, UClass = 7, UActiv = -1 });
            // The site 1 row holds the stored stock that the analysis compares with the action
            // history.
            Insert("SiteParts", new { SiteNr = 1, PartID = b, Stock = stock, Available = available });
            // Four accounts b…b+3, typed stock, in use, unavailable and ordered, with captions
            // such as "1600 stock".
            foreach (var (nr, type, caption) in new[] { (b, WTAccountTypes.Stock, "stock"), (b + 1, WTAccountTypes.InUse, "machine"),
                (b + 2, WTAccountTypes.Unavailable, "supplier"), (b + 3, WTAccountTypes.Ordered, "ordered") })
                Insert("Accounts", new { Nr = nr, AccountTypeNr = (int)type, Caption = $"{nr} {caption}", SiteNr = 1 });
            // The receipt of 10 runs from supplier b+2 into stock b, the issue of 4 from b to
            // machine b+1, and the planned purchase of 6 from b+2 to ordered b+3.
            AddAction(b, WTActionTypes.IncreaseInventory, b + 2, b, b, 10, WTActionStates.Done, new DateTime(2024, 2, 1));
            AddAction(b + 1, WTActionTypes.Issue, b, b + 1, b, 4, WTActionStates.Done, new DateTime(2024, 2, 2));
            AddAction(b + 2, WTActionTypes.Purchase, b + 2, b + 3, b, 6, WTActionStates.Planned, new DateTime(2024, 3, 1));
        }

        /// <summary>
        /// DateEnd repeats the start and TID repeats nr. The Text "action nr" is what the queries
        /// above expect, for example "action 1602".
        /// </summary>
        private static void AddAction(int nr, WTActionTypes type, int from, int to, int partId, int value, WTActionStates state, DateTime start) =>
            Insert("Actions", new { Nr = nr, TID = nr, ActionTypeNr = (int)type, AccountNrFrom = from, AccountNrTo = to, PartID = partId,
                DateStart = start, DateEnd = start, UserName = "Admin", State = (int)state, Text = "action " + nr, Value = value, Debit = 0, Price = 2.5 });

        /// <summary>A move the role Admins (1) may book.</summary>
        private static void AddRoleActionAccount(int nr, WTActionTypes type, int from, int to, string caption) =>
            Insert("RoleActionAccounts", new { Nr = nr, ActionTypeNr = (int)type, UserRoleId = 1, AccountNrFrom = from, AccountNrTo = to, Caption = caption });

        /// <summary>INSERT of the anonymous object's properties, as parameters.</summary>
        private static void Insert(string table, object row)
        {
            // Column names, parameter names and values all come from this one array, so they stay
            // paired whatever order GetProperties returns.
            PropertyInfo[] columns = row.GetType().GetProperties();
            string[] names = columns.Select(c => "@" + c.Name).ToArray();
            // Brackets quote each column name, so names such as Value or Text are read as columns.
            WTApplication.WTDP.ExecuteNonQuery($"INSERT INTO {table} ({string.Join(", ", columns.Select(c => "[" + c.Name + "]"))}) VALUES ({string.Join(", ", names)})",
                names, columns.Select(c => c.GetValue(row)).ToArray());
        }

        /// <summary>SQL whose @parameters take the values in the order they appear.</summary>
        private static void Sql(string sql, params object[] values) =>
            WTApplication.WTDP.ExecuteNonQuery(sql, Regex.Matches(sql, @"@\w+").Cast<Match>().Select(m => m.Value).ToArray(), values);

        /// <summary>
        /// The first column of each row as text, in the order the query returns the rows.
        /// </summary>
        private static string[] Rows(string sql) => WTApplication.WTDP.OpenDataTable(sql).Rows.Cast<System.Data.DataRow>().Select(r => Convert.ToString(r[0])).ToArray();

        /// <summary>
        /// Used for COUNT(*) queries, whose provider type varies, hence the conversion to long.
        /// </summary>
        private static long Scalar(string sql) => Convert.ToInt64(WTApplication.WTDP.ExecuteScalar(sql));

        /// <summary>
        /// Convert.ToString turns a null result, when no row matches, into "".
        /// </summary>
        private static string Text(string sql) => Convert.ToString(WTApplication.WTDP.ExecuteScalar(sql));

        /// <summary>
        /// Returns when the state changes or after 300 rounds of 20 ms (about 6 s), without
        /// failing; the caller's assertion then catches a timeout.
        /// </summary>
        private static void WaitWhile(ILogisticsSetupService setup, LogisticsSetupAnalysisState state)
        {
            for (int i = 0; i < 300 && setup.GetAnalysisState() == state; i++)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Closes the message boxes an action shows and returns their texts.</summary>
        private static class Dialogs
        {
            /// <summary>
            /// A WinForms timer ticks on the UI thread, so its ticks only run while the action
            /// pumps messages, for example inside a message box's modal loop.
            /// </summary>
            public static List<string> During(System.Action action)
            {
                var texts = new List<string>();
                using (var timer = new System.Windows.Forms.Timer { Interval = 50 })
                {
                    timer.Tick += (s, e) =>
                    {
                        // Boxes are found by the type name "MessageBoxForm", and their text is
                        // read from the private field msgbox_text. ToArray copies the list first,
                        // because Close changes OpenForms.
                        foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray())
                        {
                            texts.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                            box.Close();
                        }
                    };
                    timer.Start();
                    // The action runs synchronously. The timer is disposed when it returns, so
                    // boxes shown later are not caught.
                    action();
                }
                return texts;
            }
        }
    }
}
