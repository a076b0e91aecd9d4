/*
 * Maps a row of the Accounts table to an entity with a type, caption and site number, and adds
 * static helpers that query that table directly. NewDefaultCaption proposes a numbered caption not
 * yet in use, IsCaptionUnique checks a caption against every other row, and GetSiteNr reads one
 * row's site. The second constructor stores int.MaxValue as a marker for an unset site, which
 * DBInsert replaces with the current site just before the row is written.
 */
using System;
using System.Data;
using System.Windows.Forms;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Local entity with static data of bookings
    /// </summary>
    [DBTable("", TableName = "Accounts", KeyName = "Nr")]
    public class Account : WTEntity, IAppUserSelectionBound
    {
        public Account() : base(null, 0) { }

        /// <summary>
        /// siteNr defaults to int.MaxValue, the marker DBInsert checks for; any other value is kept
        /// as given.
        /// </summary>
        public Account(WTDataProvider wtdp = null, int siteNr = int.MaxValue) : base(wtdp)
        {
            SiteNr = siteNr;
        }

        public static string NewDefaultCaption()
        {
            var rootCaption = WTApplication.WTLang.GetMsg(187);
            var wtdp = WTDataProvider.GetDefaultInstance();
            var dt = wtdp.OpenDataTable($"SELECT Caption FROM Accounts WHERE Caption LIKE '{rootCaption?.Replace("'", "''")}%' ORDER BY Caption");
            if (dt.Rows.Count == 0)
                return rootCaption;
            var rootLength = rootCaption?.Length ?? 0;
            int max = -1;
            foreach (DataRow row in dt.Rows)
            {
                var caption = row.Field<string>("Caption");
                int s;
                // The bare root counts as number 0; otherwise the text after the root is parsed,
                // and int parsing accepts surrounding whitespace, so a row 'Root 04' yields 4.
                // Example: rows 'Root', 'Root 01' and 'Root 05' give max 5 and the result 'Root
                // 06'.
                if (caption == rootCaption)
                    max = Math.Max(max, 0);
                else if (Int32.TryParse((caption?.Length > rootLength) ? caption.Substring(rootLength) : "", out s))
                    max = Math.Max(max, s);
            }
            if (max >= 0)
                return $"{rootCaption} {(max + 1):00}";
            // Reached only when every matching caption has a non-numeric suffix, e.g. 'Root X'.
            // The number then comes from the highest Nr in the whole table plus one.
            return $"{rootCaption} {Convert.ToInt32(wtdp.ExecuteScalar("SELECT MAX(Nr) FROM Accounts")) + 1}";
        }

        int _accountTypeNr;
        [DBFieldInt()]
        public int AccountTypeNr
        {
            get { return _accountTypeNr; }
            set { SetField(ref _accountTypeNr, value); }
        }

        public WTAccountTypes AccountType
        {
            get { return (WTAccountTypes)AccountTypeNr; }
            set { AccountTypeNr = (int)value; }
        }

        string _caption;
        [DBFieldString()]
        public string Caption
        {
            get { return _caption; }
            set { SetField(ref _caption, value); }
        }

        int _siteNr;
        [DBFieldInt()]
        public int SiteNr
        {
            get { return _siteNr; }
            set { SetField(ref _siteNr, value); }
        }

        public static int GetSiteNr(int accountNr)
        {
            return (int)WTApplication.WTDP.ExecuteScalar("SELECT SiteNr FROM Accounts WHERE Nr=@nr", new[] { "@nr" }, new object[] { accountNr });
        }

        public override int DBInsert()
        {
            if (SiteNr == int.MaxValue) // default
                SiteNr = Site.CurrentNr;
            return base.DBInsert();
        }

        public override string ToString()
        {
            return $"{base.ToString()}, SiteNr={SiteNr}, AccountTypeNr={AccountTypeNr}({AccountType}), Caption='{Caption}'";
        }

        public string SelectionName()
        {
            return "SelAccountNr";
        }

        public bool IsCaptionUnique(string caption = null)
        {
            // The row's own Nr is excluded, so an unchanged caption does not conflict with itself.
            // When caption is null, the current Caption is checked.
            return (WTDP.ExecuteScalar("SELECT TOP 1 1 FROM Accounts WHERE Caption=@caption AND NOT Nr=@nr", new[] { "@caption", "@nr" }, new object[] { caption ?? Caption, Nr }) == null);
        }
    }
}
