/*
 * Only constant SQL text lives here: shared column lists and joins are concatenated at compile
 * time into complete templates. Each public template keeps exactly one {0} slot that the caller
 * fills by string formatting. Where a template ends in ORDER BY, the slot comes before it, so the
 * filter text must not carry its own ordering.
 */
namespace GalviDex.Platform.Controls.Search
{
    /// <summary>
    /// Jet SQL templates of the search grids' criteria sets. {0} takes the criteria: " WHERE &lt;filter&gt;" or ""
    /// (DGVQueryBaseCriteriaSet.Query), except MachinesForTools (" AND &lt;filter&gt;") and ToolListsForActiveTool
    /// (" &lt;filter&gt;", the active tool's criterion). The RC-state variants of tools and parts are dialect
    /// queries (WTGenericQueryProvider.S_ToolsByRCState, S_PartsOfGroupByRC*); these are the same without the
    /// revision join.
    /// </summary>
    public static class SQLQueries
    {
        /// <summary>
        /// Ends with a space so the following "FROM" joins cleanly. DuplosUsed is not a Tools
        /// column but the count produced by DuplosUsedJoin, so every template that uses these
        /// columns needs that join.
        /// </summary>
        private const string ToolsColumns =
            "SELECT DISTINCT Tools.Nr AS ID, Tools.Nr, Tools.DMC AS DMC, CLength, CRadius, CArc, CMainArc, LColl, Length, Descript, Design, OldName, Sort, ClassNr, MachineNr, "
            + "Preferred, KeyWord, [T-Number] AS TNo, DuplosUsed ";

        /// <summary>
        /// Gives one row per tool. The LEFT JOIN keeps tools without duplos, and
        /// COUNT(ToolDuplos.Id) skips the resulting nulls, so such a tool gets DuplosUsed 0 rather
        /// than 1. Because d holds every Tools.Nr, the outer INNER JOIN drops no tool. Example: a
        /// tool with three duplos gives DuplosUsed 3.
        /// </summary>
        private const string DuplosUsedJoin =
            " INNER JOIN"
            + " (SELECT Tools.Nr AS Nr, COUNT(ToolDuplos.Id) AS DuplosUsed"
            + " FROM Tools LEFT JOIN ToolDuplos ON Tools.Nr=ToolDuplos.ToolNr"
            + " GROUP BY Tools.Nr) AS d"
            + " ON d.Nr=Tools.Nr";

        public const string Tools =
            ToolsColumns + "FROM Tools" + DuplosUsedJoin + " {0}";

        /// <summary>
        /// The join to CutData yields one row per cut-data record, so the criteria can test CutData
        /// columns; SELECT DISTINCT then folds a tool's several records back into one row. The
        /// parentheses around the first join are the nesting Jet requires when a query has more
        /// than one join.
        /// </summary>
        public const string ToolsByMatClass =
            ToolsColumns + "FROM (Tools INNER JOIN CutData ON CutData.ToolNr=Tools.Nr)" + DuplosUsedJoin + " {0}";

        /// <summary>
        /// Same pattern over ToolParts, so the filter can name ToolParts.PartID. A tool that holds
        /// the active part at several positions still appears once because of DISTINCT.
        /// </summary>
        public const string ToolsForActivePart =
            ToolsColumns + "FROM (Tools INNER JOIN ToolParts ON ToolParts.ToolNr=Tools.Nr)" + DuplosUsedJoin + " {0}";

        /// <summary>
        /// No trailing space: the templates continue either with " FROM" or with extra columns
        /// starting ", ".
        /// </summary>
        private const string PartsColumns =
            "SELECT Parts.ID AS ID, KeyWord, Descript, Design, Sort, Adapt, Rem1, Rem2, Parts.MID, Parts.UID, OwnerNr, Preferred, "
            + "UClass, GroupID, Owner.OName AS OName, DMC, CLength, CRadius, CMainArc, Length, ZConflict, UNr";

        /// <summary>
        /// The RIGHT JOIN keeps parts that have no SiteParts row, while the INNER JOIN to Owner
        /// keeps only parts whose OwnerNr matches an owner. Without DISTINCT, a part with several
        /// SiteParts rows is returned once per row.
        /// </summary>
        public const string Parts =
            PartsColumns + " FROM Owner INNER JOIN (SiteParts RIGHT JOIN Parts ON SiteParts.PartID=Parts.ID) ON Parts.OwnerNr=Owner.Nr{0} "
            + "ORDER BY KeyWord, Descript, Design, Parts.ID";

        /// <summary>
        /// DSum, AccountNr and State are fixed values, so the grid gets the same columns as the
        /// account-based part queries. The LEFT JOIN to CutData lets the filter test cut data, and
        /// it repeats a part once per cut-data row. There is no ORDER BY.
        /// </summary>
        public const string PartsOfOwner =
            PartsColumns + ", 0 AS DSum, 1 AS AccountNr, 1 AS State FROM "
            + "(Owner INNER JOIN (SiteParts RIGHT JOIN Parts ON SiteParts.PartID=Parts.ID) ON Parts.OwnerNr=Owner.Nr) "
            + "LEFT JOIN CutData ON CutData.PartID = Parts.ID{0}";

        /// <summary>
        /// The subquery sums Debit per part and target account, over actions in State 2 on accounts
        /// whose type is not 1. HAVING keeps positive sums only, and the INNER JOIN drops every
        /// part without such a sum. A part with positive sums on two accounts appears twice, once
        /// per AccountNr.
        /// </summary>
        public const string PartsOfGroupByNoRCAndNotOnStock =
            PartsColumns + ", AccountParts.AccountNr FROM "
            + "(Owner INNER JOIN (SiteParts RIGHT JOIN (Parts INNER JOIN "
            + "(SELECT Parts.ID AS PartID, AccountNrTo AS AccountNr, SUM(Debit) AS AmountOnAccount "
            + "FROM (Parts INNER JOIN Actions ON Actions.PartID = Parts.ID) INNER JOIN Accounts ON Accounts.Nr = Actions.AccountNrTo "
            + "WHERE Accounts.AccountTypeNr <> 1 AND Actions.State = 2 "
            + "GROUP BY Parts.ID, AccountNrTo HAVING SUM(Debit) > 0) AS AccountParts "
            + "ON Parts.ID = AccountParts.PartID) "
            + "ON SiteParts.PartID=Parts.ID) ON Parts.OwnerNr=Owner.Nr) LEFT JOIN CutData ON CutData.PartID = Parts.ID{0} "
            + "ORDER BY KeyWord, Descript, Design, Parts.ID";

        /// <summary>
        /// Computes the balance on type-1 accounts: each action counts +Value on its target account
        /// and -Value on its source account, summed per part and account. UNION ALL keeps equal
        /// rows that UNION would merge. Example: 5 booked in and 2 booked out gives 3, so the part
        /// is listed; 2 in and 2 out gives 0, so it is dropped.
        /// </summary>
        public const string PartsOfGroupByNoRCAndOnStock =
            PartsColumns + ", AccountParts.AccountNr FROM "
            + "(Owner INNER JOIN (SiteParts RIGHT JOIN (Parts INNER JOIN "
            + "(SELECT PartID, AccountNr, SUM(PosNegVal) AS AmountOnAccount "
            + "FROM (SELECT PartID, AccountNrTo AS AccountNr, Value AS PosNegVal "
            + "FROM Actions INNER JOIN Accounts ON Accounts.Nr = Actions.AccountNrTo WHERE Accounts.AccountTypeNr = 1 "
            + "UNION ALL "
            + "SELECT PartID, AccountNrFrom AS AccountNr, Value * -1 AS PosNegVal "
            + "FROM Actions INNER JOIN Accounts ON Accounts.Nr = Actions.AccountNrFrom WHERE Accounts.AccountTypeNr = 1) AS UnionQuery "
            + "GROUP BY PartID, AccountNr HAVING Sum(PosNegVal) > 0) AS AccountParts "
            + "ON Parts.ID = AccountParts.PartID) "
            + "ON SiteParts.PartID=Parts.ID) ON Parts.OwnerNr=Owner.Nr) LEFT JOIN CutData ON CutData.PartID = Parts.ID{0} "
            + "ORDER BY KeyWord, Descript, Design, Parts.ID";

        /// <summary>
        /// The WHERE is already written here, so the criteria must start with " AND". An empty
        /// string lists every machine whose DisableTools is 0.
        /// </summary>
        public const string MachinesForTools =
            "SELECT Nr, Name, Rem FROM Machines WHERE DisableTools = 0{0} ORDER BY Name;";

        /// <summary>
        /// Shared by ToolLists and ToolListsByRCState; MachineName requires the join to Machines
        /// that both of them make.
        /// </summary>
        private const string ToolListsColumns =
            "SELECT ToolLists.Nr AS ID, ToolLists.Nr, ToolLists.Ident, ToolLists.Descript, ToolLists.MachineNr, Machines.Name AS MachineName";

        /// <summary>
        /// The LEFT JOIN keeps tool lists without a machine; their MachineName is null.
        /// </summary>
        public const string ToolLists =
            ToolListsColumns + " FROM ToolLists LEFT JOIN Machines ON ToolLists.MachineNr = Machines.Nr{0} ORDER BY ToolLists.Ident;";

        /// <summary>
        /// RCMaxRevTable finds each list's highest revision, and the join back to RCToolLists
        /// fetches the ChangeToState of that revision. Lists with no RC rows survive the LEFT JOIN,
        /// and IIf reports them as state 1. Example: revisions 1 (state 2) and 3 (state 4) give
        /// RCState 4.
        /// </summary>
        public const string ToolListsByRCState =
            ToolListsColumns + ", IIf(RCState IS NULL, 1, RCState) AS RCState FROM (ToolLists LEFT JOIN Machines ON ToolLists.MachineNr = Machines.Nr) LEFT JOIN "
            + "(SELECT RCToolLists.ToolListsNr, RCToolLists.ChangeToState AS RCState "
            + "FROM (SELECT ToolListsNr, Max(RCToolLists.Revision) AS MaxRCTLRev FROM RCToolLists GROUP BY ToolListsNr) AS RCMaxRevTable "
            + "INNER JOIN RCToolLists ON RCToolLists.ToolListsNr = RCMaxRevTable.ToolListsNr AND RCToolLists.Revision = RCMaxRevTable.MaxRCTLRev) AS RCToolListTable "
            + "ON ToolLists.Nr = RCToolListTable.ToolListsNr{0} ORDER BY ToolLists.Ident;";

        /// <summary>
        /// WHERE is fixed, so {0} must supply a criterion with a leading space. DISTINCT includes
        /// ToolList.T, so a list that holds the tool under two different T values returns two rows.
        /// </summary>
        public const string ToolListsForActiveTool =
            "SELECT DISTINCT ToolLists.Nr AS ID, ToolLists.Nr, ToolLists.Ident, ToolLists.Descript, ToolLists.MachineNr, ToolList.T "
            + "FROM ToolLists INNER JOIN ToolList ON ToolList.ToolListNr = ToolLists.Nr WHERE{0} ORDER BY ToolLists.Ident;";

        /// <summary>
        /// Reads ToolLists alone, with no machine name, so the criteria can only test ToolLists
        /// columns.
        /// </summary>
        public const string NCToolLists =
            "SELECT ToolLists.Nr, ToolLists.Ident, ToolLists.Descript, ToolLists.MachineNr FROM ToolLists{0} ORDER BY ToolLists.Ident;";

        /// <summary>
        /// Unlike ToolLists, the INNER JOIN drops lists whose MachineNr matches no machine.
        /// </summary>
        public const string NCToolListsForMachineType =
            "SELECT ToolLists.Nr, ToolLists.Ident, ToolLists.Descript, ToolLists.MachineNr, Machines.Name AS MachineName "
            + "FROM ToolLists INNER JOIN Machines ON ToolLists.MachineNr = Machines.Nr{0} ORDER BY ToolLists.Ident;";
    }
}
