/*
 * Maps rows of the Actions table to entities and runs bulk maintenance on that table. ActionBase
 * holds the stored columns, routes every setter through SetField, and gives enum views over the
 * numeric type and state columns. Its static methods compress a date range into summed rows, build
 * new unsaved actions, and reset debits or states with single UPDATE statements. Action and
 * TransactionItem add joined display columns through meta descriptors that replace the select
 * query and narrow which columns an update writes. TransactionList gathers filter clauses from
 * write-only properties and puts them into a shared transactions query, while ActionList runs
 * whatever SQL is placed in Select.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// One row of Actions, keyed by Nr; every persisted property below is declared by its DBField
    /// attribute, and the attribute's DBFieldName gives the column when the name differs.
    /// </summary>
    [DBTable("Actions", "ID", KeyName = "Nr")]
    public class ActionBase : WTEntity
    {
        public ActionBase() : base(null, 0)
        {
        }

        /// <summary>
        /// Both constructors pass the provider and record number straight to WTEntity;
        /// GetNewInstance uses the parameterless one, which passes no provider and number 0.
        /// </summary>
        public ActionBase(WTDataProvider wtdp = null, long nr = 0) : base(wtdp, nr)
        {
        }

        /// <summary>
        /// Reads the highest TID through the static WTDataProvider.WTDP, not through an instance's
        /// provider; callers add 1 to it, so Compress numbers its rows from max+1 upward and
        /// GetNewInstance takes max+1 when it has no source action.
        /// </summary>
        private static int GetMaxTID()
        {
            var scalar = WTDataProvider.WTDP.GetScalar<int>("SELECT Max(TID) FROM Actions;");
            return scalar;
        }

        private int _TID;

        [DBFieldInt(DefaultValue = null)]
        public int TID
        {
            get => _TID;
            set => SetField(ref _TID, value);
        }

        private int _ActionTypeNr;

        [DBFieldInt]
        public int ActionTypeNr
        {
            get => _ActionTypeNr;
            set => SetField(ref _ActionTypeNr, value);
        }

        /// <summary>
        /// Enum view over ActionTypeNr; the casts are unchecked, so a stored number with no
        /// matching enum member still passes through as its raw value.
        /// </summary>
        public WTActionTypes ActionType
        {
            get => (WTActionTypes) ActionTypeNr;
            set => ActionTypeNr = (int) value;
        }

        private int _AccountNrTo;

        [DBFieldInt(DefaultValue = null)]
        public int AccountNrTo
        {
            get => _AccountNrTo;
            set => SetField(ref _AccountNrTo, value);
        }

        private int _AccountNrFrom;

        [DBFieldInt(DefaultValue = null)]
        public int AccountNrFrom
        {
            get => _AccountNrFrom;
            set => SetField(ref _AccountNrFrom, value);
        }

        private int _PartID;

        [DBFieldInt(DefaultValue = null)]
        public int PartID
        {
            get => _PartID;
            set => SetField(ref _PartID, value);
        }

        private DateTime? _DateStart;

        [DBFieldDateTime(DefaultValue = null)]
        public DateTime? DateStart
        {
            get => _DateStart;
            set => SetField(ref _DateStart, value);
        }

        private DateTime? _DateEnd;

        [DBFieldDateTime(DefaultValue = null)]
        public DateTime? DateEnd
        {
            get => _DateEnd;
            set => SetField(ref _DateEnd, value);
        }

        private string _UserName;

        [DBFieldString(DefaultValue = null)]
        public string UserName
        {
            get => _UserName;
            set => SetField(ref _UserName, value);
        }

        private short _stateNr;

        /// <summary>
        /// Persisted as the State column; ActionState below is the enum view over it, cast through
        /// short.
        /// </summary>
        [DBFieldShort(DBFieldName = "State")]
        public short StateNr
        {
            get => _stateNr;
            set => SetField(ref _stateNr, value);
        }

        public WTActionStates ActionState
        {
            get => (WTActionStates) StateNr;
            set => StateNr = (short) value;
        }

        private string _text;

        /// <summary>
        /// The column name is bracketed in the attribute, as Value is further down, so that it is
        /// quoted in the generated SQL.
        /// </summary>
        [DBFieldString(DefaultValue = null, DBFieldName = "[Text]")]
        public string Text
        {
            get => _text;
            set => SetField(ref _text, value);
        }

        private int? _AddressNr;

        [DBFieldInt(DefaultValue = null)]
        public int? AddressNr
        {
            get => _AddressNr;
            set => SetField(ref _AddressNr, value);
        }

        private int? _CommissionNr;

        [DBFieldInt(DefaultValue = null)]
        public int? CommissionNr
        {
            get => _CommissionNr;
            set => SetField(ref _CommissionNr, value);
        }

        private string _MID;

        [DBFieldString(DefaultValue = null)]
        public string MID
        {
            get => _MID;
            set => SetField(ref _MID, value);
        }

        private int _Value;

        [DBFieldInt(DBFieldName = "[Value]")]
        public int Value
        {
            get => _Value;
            set => SetField(ref _Value, value);
        }

        private int _Debit;

        [DBFieldInt]
        public int Debit
        {
            get => _Debit;
            set => SetField(ref _Debit, value);
        }

        private float _Price;

        [DBFieldFloat]
        public float Price
        {
            get => _Price;
            set => SetField(ref _Price, value);
        }

        /// <summary>
        /// Joins the action with each account matching its from or to number, and returns true only
        /// when two rows come back with different SiteNr. If both sides are the same account, or
        /// one account row is missing, only one row is returned and the result is false. Example:
        /// from account on site 1 and to account on site 2 gives rows 1 and 2, so the result is
        /// true. Row order does not matter because the comparison is symmetric.
        /// </summary>
        public bool IsSiteToSite()
        {
            var dtActions = WTDP.OpenDataTable(
                "SELECT SiteNr FROM Actions, Accounts WHERE Actions.Nr=@actionNr AND (Accounts.Nr=Actions.AccountNrFrom  OR Accounts.Nr=Actions.AccountNrTo)",
                new[] {"@actionNr"}, new object[] {Nr});
            return dtActions.Rows.Count > 1 &&
                   dtActions.Rows[0].Field<int>("SiteNr") != dtActions.Rows[1].Field<int>("SiteNr");
        }

        /// <summary>
        /// Replaces every action whose DateStart lies in [StartDate, EndDate], whose State is 0 and
        /// whose type is not 3 with one new row for each distinct combination of type, accounts,
        /// part, user, state, address, MID and price. The new row holds the summed Value and Debit
        /// and has descr as its text. The original rows are then deleted. Progress goes to
        /// progressChangedCallback as a share of PROGRESS_STEPS.
        /// </summary>
        public static void Compress(DateTime StartDate, DateTime EndDate, string descr,
            System.ComponentModel.ProgressChangedEventHandler progressChangedCallback)
        {
            var WTDP = WTDataProvider.GetDefaultInstance();
            var dbCommand =
                WTDP.GetCommand(
                    "SELECT Actions.ActionTypeNr, Actions.AccountNrTo, Actions.AccountNrFrom, Actions.PartID, Sum(Actions.Value) AS SumOfValue, Sum(Actions.Debit) AS SumOfDebit, Actions.UserName, Actions.State, Actions.AddressNr, Actions.MID, Actions.Price FROM Actions WHERE ((Actions.DateStart)>=@StartDate And (Actions.DateStart)<=@EndDate) GROUP BY Actions.ActionTypeNr, Actions.AccountNrTo, Actions.AccountNrFrom, Actions.PartID, Actions.UserName, Actions.State, Actions.AddressNr, Actions.MID, Actions.Price, Actions.State HAVING (Actions.State=0 AND (NOT Actions.ActionTypeNr = 3));"
                );
            dbCommand.Parameters.Add(WTDP.GetDbParameterOfDateTime("@StartDate", StartDate));
            dbCommand.Parameters.Add(WTDP.GetDbParameterOfDateTime("@EndDate", EndDate));
            var dataTable2 = WTDP.OpenDataset(dbCommand).DefaultTable;
            // A single entity is refilled from each summary row and inserted, so every field
            // written in the loop is overwritten before each DBInsert.
            var a = new ActionBase(WTDP, 0);
            // The maximum TID is read before any insert. New rows get maxTID+1, maxTID+2, and so
            // on, and the later DELETE keeps only TIDs below maxTID+1, so the rows just inserted
            // survive.
            var maxTID = GetMaxTID();
            var count = dataTable2.Rows.Count;
            // With nothing to summarise, the method returns before any callback and before the
            // DELETE.
            if (count == 0) return;
            // i sets the TID offset before it is incremented and the progress value after. With
            // count 3 the callback reports 20 first, then 40, 60 and 80 after each row, then 100
            // at the end.
            var i = 1;
            // фиктивный прогресс, чтобы отобразить начало процесса
            progressChangedCallback(null, new System.ComponentModel.ProgressChangedEventArgs(PROGRESS_STEPS/(count + 2),
                null));
            // выводим суммированные данные
            foreach (DataRow r in dataTable2.Rows)
            {
                a.TID = maxTID + i;
                a.ActionTypeNr = r.Field<int>("ActionTypeNr");
                a.AccountNrTo = r.Field<int>("AccountNrTo");
                a.AccountNrFrom = r.Field<int>("AccountNrFrom");
                a.PartID = r.Field<int>("PartID");
                // Field<int> throws InvalidCastException when the sum column does not come back as
                // int; the fallback reads it as double, and Convert.ToInt32 rounds to the nearest
                // even value, so 2.5 becomes 2.
                try
                {
                    a.Value = r.Field<int>("SumOfValue");
                }
                catch (InvalidCastException)
                {
                    a.Value = Convert.ToInt32(r.Field<double>("SumOfValue"));
                }

                try
                {
                    a.Debit = r.Field<int>("SumOfDebit");
                }
                catch (InvalidCastException)
                {
                    a.Debit = Convert.ToInt32(r.Field<double>("SumOfDebit"));
                }

                // The summary row is dated at the earlier of now and EndDate, which keeps its date
                // no later than the end of the range.
                a.DateStart = DateTime.Now < EndDate ? DateTime.Now : EndDate;
                a.DateEnd = a.DateStart;
                a.UserName = r.Field<string>("UserName");
                // The HAVING clause keeps only State 0 groups, so this always writes 0.
                a.StateNr = r.Field<short>("State");
                a.Text = descr;
                a.AddressNr = r.Field<int?>("AddressNr");
                a.MID = r.Field<string>("MID");
                a.Price = r.Field<float>("Price");
                a.DBInsert();
                progressChangedCallback(null,
                    new System.ComponentModel.ProgressChangedEventArgs((++i)*PROGRESS_STEPS/(count + 2), null));
            }

            // теперь удаляем включенные в кумулятив исходные записи
            dbCommand = WTDP.GetCommand(
                "DELETE FROM Actions WHERE ((Actions.DateStart)>=@StartDate And (Actions.DateStart)<=@EndDate AND ((Actions.State)=0) AND (NOT Actions.ActionTypeNr = 3)) AND TID<@NextTID;");
            dbCommand.Parameters.Add(WTDP.GetDbParameterOfDateTime("@StartDate", StartDate));
            dbCommand.Parameters.Add(WTDP.GetDbParameterOfDateTime("@EndDate", EndDate));
            // Without this bound, the summary rows just inserted would match the same date, state
            // and type filter and be deleted along with the originals.
            dbCommand.Parameters.Add(WTDP.GetDbParameter("@NextTID", maxTID + 1));
            WTDP.ExecuteNonQuery(dbCommand);
            progressChangedCallback(null, new System.ComponentModel.ProgressChangedEventArgs(PROGRESS_STEPS, null));
        }

        /// <summary>
        /// The full scale of progress values; the last callback of Compress reports exactly this.
        /// </summary>
        public const int PROGRESS_STEPS = 100;

        /// <summary>
        /// Builds an unsaved ActionBase and does not insert it. It returns null after showing an
        /// info box when the license mode is not Professional and RecordCount reports 100 or more.
        /// Otherwise the from and to accounts, address, state, type, text, value and debit come
        /// from the arguments, and both dates are set to now.
        /// </summary>
        public static ActionBase GetNewInstance(int accountFrom, int accountTo, int? addressNr, ActionBase src = null, ActionPart actionPart = null, WTActionStates actionState = WTActionStates.Active, String userName = null, WTActionTypes actionType = WTActionTypes.Cancel, String text = null, int value = 0, int debit = 0, String MID = null)
        {
            var action = new ActionBase();
            if (WTKeyLicense.Professional != WTLicense.WTLicenseMode && action.RecordCount() >= 100)
            {
                WTForms.ShowInfoMessageBox(WTLanguage.GetDefaultInstance().GetMsgSafe(234,
                    "Für die weitere Verwendung der LanriNor Lagerverwaltung brauchen Sie eine Professional-Lizenz"), null);
                return null;
            }

            action.AccountNrFrom = accountFrom;
            action.AccountNrTo = accountTo;
            action.DateStart = DateTime.Now;
            action.DateEnd = DateTime.Now;
            action.ActionState = actionState;
            // With no userName, the name of WTTechApplication.appUser is used.
            action.UserName = userName ?? WTTechApplication.appUser.Name;
            action.ActionType = actionType;
            action.Value = value;
            action.Text = text;
            action.Debit = debit;
            action.AddressNr = addressNr;
            // A copied action keeps src's TID; GetMaxTID is queried only when src is null.
            action.TID = src?.TID ?? (GetMaxTID() + 1);
            // MID comes from the explicit argument first, then src, then actionPart. PartID
            // likewise falls back from src to actionPart.ID and then to 0, and Price falls back
            // from src to 0.
            action.MID = MID ?? src?.MID ?? actionPart?.MID;
            action.Price = src?.Price ?? 0;
            action.PartID = src?.PartID ?? actionPart?.ID ?? 0;
            return action;
        }

        /// <summary>
        /// Built once at type load into "State=2 AND (ActionTypeNr=9 OR ActionTypeNr=5 OR ... OR
        /// ActionTypeNr=7)"; the closing parenthesis comes only from the last fragment, so the
        /// pieces must stay in this order.
        /// </summary>
        private static readonly string openedSimpleActionWhere = String.Format("State={0} AND (", 2) +
                                                                 String.Format("ActionTypeNr={0} OR ", 9) +
                                                                 String.Format("ActionTypeNr={0} OR ", 5) +
                                                                 String.Format("ActionTypeNr={0} OR ", 6) +
                                                                 String.Format("ActionTypeNr={0} OR ", 1) +
                                                                 String.Format("ActionTypeNr={0} OR ", 2) +
                                                                 String.Format("ActionTypeNr={0} OR ", 11) +
                                                                 String.Format("ActionTypeNr={0} OR ", 4) +
                                                                 String.Format("ActionTypeNr={0} OR ", 8) +
                                                                 String.Format("ActionTypeNr={0})", 7);

        /// <summary>
        /// Sets Debit to 0 on every row with State 0 and a positive Debit, and returns the affected
        /// row count from ExecuteNonQuery.
        /// </summary>
        public static int ClearDebitForClosedActions()
        {
            var WTDP = WTDataProvider.GetDefaultInstance();
            var dbCommand =
                WTDP.GetCommand(
                    string.Format("UPDATE Actions SET Debit=0 WHERE State={0} AND Debit>0", 0)
                );
            return WTDP.ExecuteNonQuery(dbCommand);
        }

        /// <summary>
        /// Sets State to 0 on rows matching openedSimpleActionWhere and returns the count. For
        /// example, a row with State 2 and type 5 becomes State 0, while a row of type 3 is
        /// untouched.
        /// </summary>
        public static int CloseAllOpenedSimpleActions()
        {
            var WTDP = WTDataProvider.GetDefaultInstance();
            var dbCommand =
                WTDP.GetCommand(
                    $"UPDATE Actions SET State={0} WHERE {openedSimpleActionWhere}"
                );
            return WTDP.ExecuteNonQuery(dbCommand);
        }
    }

    /// <summary>
    /// ActionBase plus Caption and UNr, which the descriptor's query reads from the joined
    /// Commissions and Parts tables.
    /// </summary>
    [DBMetaDescriptor(typeof(ActionMetaDescriptor))]
    public class Action : ActionBase, ITempSettingBound, ISettingBound
    {
        protected class ActionMetaDescriptor : WTDataBoundMetaDescriptor
        {
            public ActionMetaDescriptor(WTDataProvider wtdp = null) : base(wtdp)
            {
            }

            /// <summary>
            /// Parts, both account aliases and ActionTypes are inner-joined, so an action missing
            /// any of those rows yields no record. Addresses and Commissions are right-joined
            /// around them, so a missing commission only leaves Caption null.
            /// </summary>
            protected override string GetSelectQuery()
            {
                return
                    "SELECT Commissions.Caption, Parts.UNr, Actions.TID, Actions.ActionTypeNr, Actions.AccountNrTo, Actions.AccountNrFrom, Actions.PartID, Actions.Value, Actions.Debit, Actions.DateStart, Actions.DateEnd, Actions.UserName, Actions.State, Actions.Text, Actions.AddressNr, Actions.CommissionNr, Actions.MID, Actions.Price FROM (Commissions RIGHT JOIN (Addresses RIGHT JOIN (ActionTypes INNER JOIN (Accounts AS Accounts_From INNER JOIN (Accounts AS Accounts_To INNER JOIN (Parts INNER JOIN Actions ON Parts.ID = Actions.PartID) ON Accounts_To.Nr = Actions.AccountNrTo) ON Accounts_From.Nr = Actions.AccountNrFrom) ON ActionTypes.Nr = Actions.ActionTypeNr) ON Addresses.Nr = Actions.AddressNr) ON Commissions.Nr = Actions.CommissionNr) WHERE Actions.Nr = @Nr";
            }

            protected override string[] GetSelectParamNames()
            {
                return GetFieldsAsArray("Nr");
            }

            /// <summary>
            /// Lists the columns this descriptor's update writes; changes to other properties are
            /// not written through it.
            /// </summary>
            protected override string GetUpdateFieldsList()
            {
                return "[Value], Debit, [Text], AddressNr, [MID], Price";
            }
        }

        public Action()
        {
        }

        public Action(WTDataProvider wtdp = null, int nr = 0) : base(wtdp, nr)
        {
        }

        private string _Caption;

        [DBFieldString(DefaultValue = null)]
        public string Caption
        {
            get => _Caption;
            set => SetField(ref _Caption, value);
        }

        private int? _UNr;

        [DBFieldInt(DefaultValue = null)]
        public int? UNr
        {
            get => _UNr;
            set => SetField(ref _UNr, value);
        }

        public string SettingName()
        {
            return "ActiveActionNr";
        }
    }

    /// <summary>
    /// One row of the shared transactions query, with part and address details; its descriptor also
    /// makes CommissionNr and State writable.
    /// </summary>
    [DBMetaDescriptor(typeof(TransactionItemMetaDescriptor))]
    public class TransactionItem : Action
    {
        private class TransactionItemMetaDescriptor : ActionMetaDescriptor
        {
            public TransactionItemMetaDescriptor(WTDataProvider wtdp = null) : base(wtdp)
            {
            }

            protected override string GetSelectQuery()
            {
                // Transactions is a format string whose {0} slot takes the WHERE condition; here
                // it is limited to one Nr, and TransactionList fills the same slot with its
                // filters.
                return string.Format(GalviDex.WTControls.WTLogistics.LogisticsQueries.Transactions, "Actions.Nr = @Nr");
            }

            protected override string GetUpdateFieldsList()
            {
                return "[Value], Debit, [Text], AddressNr, [MID], Price, CommissionNr, State";
            }
        }

        public TransactionItem() : this(null, 0)
        {
        }

        public TransactionItem(WTDataProvider wtdp = null, int nr = 0) : base(wtdp, nr)
        {
        }

        /// <summary>
        /// Starts true and carries no DBField attribute.
        /// </summary>
        private bool _isSelected = true;

        public bool IsSelected
        {
            get => _isSelected;
            set => SetField(ref _isSelected, value);
        }

        [DBFieldString]
        public string Descript { get; set; }

        [DBFieldString]
        public string Design { get; set; }

        [DBFieldString]
        public string UID { get; set; }

        [DBFieldString]
        public string Sort { get; set; }

        [DBFieldString]
        public string Keyword { get; set; }

        [DBFieldString]
        public string AddressesCaption { get; set; }

        [DBFieldInt(DefaultValue = null)]
        public int? AddressesNr { get; set; }

        /// <summary>
        /// Uses lifted != on int?: a null on one side and a value on the other gives true, and both
        /// null gives false.
        /// </summary>
        public bool AddressMismatch => AddressesNr != AddressNr;

        /// <summary>
        /// Value is promoted to float, so Value 3 and Price 2.5 give 7.5.
        /// </summary>
        public float PriceLine => Value*Price;

        public override string ToString()
        {
            return $"{base.ToString()}, Part({PartID}, {UNr}, '{Keyword}', '{Descript}')";
        }
    }

    /// <summary>
    /// Each filter setter appends a clause, so setting the same property twice adds two clauses
    /// joined by AND. Reset clears both the clauses and the loaded items.
    /// </summary>
    public class TransactionList : EntitiesList<TransactionItem>
    {
        public bool Loaded;
        private readonly List<string> Filters = new List<string>();

        public TransactionList(WTDataProvider wtdp = null) : base(wtdp)
        {
            // After loading, Scalars is bound to this list so PriceTotalAmount can sum over it.
            DataLoaded += (a, b) =>
            {
                Loaded = true;
                Scalars.TL = this;
            };
        }

        public readonly TransactionListPropertyContainer Scalars = new TransactionListPropertyContainer();
        public class TransactionListPropertyContainer
        {
            internal TransactionList TL = null;
            /// <summary>
            /// Gives 0 before the first load or when the list is empty; otherwise it is the sum of
            /// PriceLine over all items.
            /// </summary>
            public float PriceTotalAmount => TL == null || TL.Count==0  ? 0 : TL.Sum((item) => item.PriceLine);
        }

        /// <summary>
        /// For example, AddressNr 12 and then CommissionNr 7 give "Actions.AddressNr=12 AND
        /// Actions.CommissionNr=7".
        /// </summary>
        private string Filter => string.Join(" AND ", Filters.ToArray());

        public WTActionStates ActionState
        {
            set => Filters.Add("Actions.State=" + (short) value);
        }

        public int AddressNr
        {
            set => Filters.Add("Actions.AddressNr=" + value);
        }

        public int CommissionNr
        {
            set => Filters.Add("Actions.CommissionNr=" + value);
        }

        public WTActionTypes[] ActionType
        {
            set
            {
                // Each enum value is written as its integer, so types numbered 1 and 2 give
                // "Actions.ActionTypeNr IN (1, 2)".
                var actionTypeNr = string.Join(", ", value.Select(i => ((int) i).ToString()));
                Filters.Add($"Actions.ActionTypeNr IN ({actionTypeNr})");
            }
        }

        public int SiteNrFrom
        {
            set => Filters.Add("AccountsFrom.SiteNr=" + value);
        }

        /// <summary>
        /// Returns this so filters can be chained after it.
        /// </summary>
        public TransactionList Reset()
        {
            Filters.Clear();
            Clear();
            Loaded = false;
            return this;
        }

        protected override string GetQuery()
        {
            // Refuses to build a query with no filter clauses, so at least one setter must run
            // before loading.
            if (Filters.Count == 0)
                throw new ArgumentException("Filter is not set");
            return string.Format(GalviDex.WTControls.WTLogistics.LogisticsQueries.Transactions, Filter);
        }
    }

    /// <summary>
    /// Loads ActionBase rows with the SQL in Select exactly as given, so Select must be set before
    /// loading; Loaded becomes true on DataLoaded.
    /// </summary>
    public class ActionList : EntitiesList<ActionBase>
    {
        public string Select;
        public bool Loaded;

        public ActionList(WTDataProvider wtdp) : base(wtdp)
        {
            DataLoaded += (a, b) => Loaded = true;
        }

        protected override string GetQuery()
        {
            return Select;
        }
    }
}
