namespace GalviDex.WTControls.WTLogistics
{
    /// <summary>
    /// SQL templates of the logistics (Jet SQL, parenthesised joins). They go through string.Format,
    /// so a literal brace must be written doubled.
    /// </summary>
    public static class LogisticsQueries
    {
        /// <summary>
        /// Actions with their part, commission and the commission's address; the columns TransactionItem
        /// maps. {0} is the WHERE condition (without WHERE), e.g. "Actions.Nr = @Nr"; the accounts are
        /// aliased AccountsFrom and AccountsTo for conditions such as "AccountsFrom.SiteNr=1".
        /// </summary>
        public const string Transactions =
            "SELECT Actions.Nr, Actions.TID, Actions.ActionTypeNr, Actions.AccountNrTo, Actions.AccountNrFrom, Actions.PartID, " +
            "Actions.[Value], Actions.Debit, Actions.DateStart, Actions.DateEnd, Actions.UserName, Actions.State, Actions.[Text], " +
            "Actions.AddressNr, Actions.CommissionNr, Actions.MID, Actions.Price, Commissions.Caption, " +
            "Parts.UNr, Parts.Descript, Parts.Design, Parts.UID, Parts.Sort, Parts.KeyWord AS Keyword, " +
            "Addresses.Caption AS AddressesCaption, Addresses.Nr AS AddressesNr " +
            "FROM ((((Actions INNER JOIN Parts ON Actions.PartID = Parts.ID) " +
            "INNER JOIN Accounts AS AccountsFrom ON Actions.AccountNrFrom = AccountsFrom.Nr) " +
            "INNER JOIN Accounts AS AccountsTo ON Actions.AccountNrTo = AccountsTo.Nr) " +
            "LEFT JOIN Commissions ON Actions.CommissionNr = Commissions.Nr) " +
            "LEFT JOIN Addresses ON Commissions.AddressNr = Addresses.Nr " +
            "WHERE {0} ORDER BY Actions.DateStart, Actions.Nr";

        /// <summary>Nr and Caption of the accounts; {0} is the WHERE condition (without WHERE), e.g. "SiteNr=1".</summary>
        public const string Accounts =
            "SELECT Accounts.Nr, Accounts.Caption FROM Accounts WHERE {0} ORDER BY Accounts.Caption";

        /// <summary>
        /// The rows of an account statement, named as AccountStatementItemModel's members. {0} is empty or a
        /// whole WHERE clause over Actions (State, AccountNrFrom, AccountNrTo), Parts (UNr, UID) and the
        /// aliases AccountsFrom/AccountsTo.
        /// </summary>
        public const string AccountStatement_Transactions =
            "SELECT Actions.Nr AS ActionsNo, Actions.DateStart AS [Date], Parts.UNr AS ItemNo, Parts.Descript AS Description, " +
            "Actions.[Value] AS Amount, AccountsFrom.Caption AS [From], AccountsTo.Caption AS [To], Actions.[Text] AS Subject " +
            "FROM ((Actions INNER JOIN Parts ON Actions.PartID = Parts.ID) " +
            "INNER JOIN Accounts AS AccountsFrom ON Actions.AccountNrFrom = AccountsFrom.Nr) " +
            "INNER JOIN Accounts AS AccountsTo ON Actions.AccountNrTo = AccountsTo.Nr " +
            "{0} ORDER BY Actions.DateStart, Actions.Nr";

        /// <summary>Nr (column 0) and Caption (column 1) of every address.</summary>
        public const string Addresses =
            "SELECT Addresses.Nr, Addresses.Caption FROM Addresses ORDER BY Addresses.Caption";

        /// <summary>Nr of the actions started from @StartDate up to before @EndDate (parameters in that order).</summary>
        public const string ActionsForPeriod =
            "SELECT Actions.Nr FROM Actions WHERE Actions.DateStart >= @StartDate AND Actions.DateStart < @EndDate " +
            "ORDER BY Actions.DateStart, Actions.Nr";
    }
}
