/*
 * Lists quantities of parts available in an account. AvailablePart takes its key from PartID,
 * which both queries alias as Nr, reads Amount as a double column with an int view, and resolves
 * its part by UNr when asked. One list returns, per action, the positive Debit of State 2 actions
 * sent to the account. The other nets what was received minus what was sent per part and keeps
 * only positive balances.
 */
using System;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [DBTable("Actions", "ID", KeyName = "Nr")]
    public class AvailablePart : WTEntity
    {
        public AvailablePart() : base(null)
        {
        }

        public AvailablePart(WTDataProvider wtdp) : base(wtdp)
        {
        }

        public int PartId => NrAsInt;

        [DBFieldDouble(DBFieldName = "Amount")]
        public double AmountAsFloat { get; set; }

        /// <summary>
        /// Convert.ToInt32 rounds to the nearest even value, so 2.5 reads as 2 and 3.5 as 4.
        /// </summary>
        public int Amount
        {
            get => Convert.ToInt32(AmountAsFloat);
            set => AmountAsFloat = value;
        }

        [DBFieldString(DefaultValue = null)] public string Caption { get; set; }

        [DBFieldInt(DefaultValue = null)] public int? UNr { get; set; }

        public ActionPart _Part;

        /// <summary>
        /// With nothing cached and no UNr it returns null. Otherwise it creates the part with UNr
        /// and calls LoadByUNr on every read, even when the part is cached, and clears the cache
        /// when loading fails.
        /// </summary>
        public ActionPart Part
        {
            get
            {
                if (_Part == null)
                {
                    if (UNr != null)
                    {
                        _Part = new ActionPart(WTDP, 0, 0) {UNr = UNr.Value};
                    }
                    else
                    {
                        _Part = null;
                        return _Part;
                    }
                }
                if (!_Part.LoadByUNr())
                {
                    _Part = null;
                }
                return _Part;
            }
        }
    }

    public class PartsAvailableInAccountByDebitList : ForeignEntitiesList<AvailablePart>
    {
        public PartsAvailableInAccountByDebitList(Int32 accountNr) : base(parentId:accountNr)
        {
        }

        protected override string GetQuery()
        {
            // One row per action without summing; an action to account 7 with State 2 and Debit 5
            // appears with Amount 5.
            var q =
                "SELECT Actions.Nr AS ActionNr, Actions.Debit AS Amount, Actions.PartID AS Nr, Parts.UNr AS UNr, Parts.Descript AS Caption" +
                " FROM (Actions INNER JOIN Parts ON Actions.PartID = Parts.ID)" +
                String.Format(" WHERE AccountNrTo = {0} AND State = {1} AND Debit > 0 ORDER BY Parts.UNr",
                    ParentId, 2);
            return q;
        }
    }


    public class PartsAvailableInAccountByInOutList : ForeignEntitiesList<AvailablePart>
    {
        private readonly Int32? PartId;
        public PartsAvailableInAccountByInOutList(Int32 accountNr, Int32? partId =null) : base(parentId:accountNr)
        {
            PartId = partId;
        }

        protected override string GetQuery()
        {
            var partIdCondition = PartId.HasValue? $" AND PartID={PartId.Value}": "";
            // The first branch sums values received, the second negates values sent, and the outer
            // query nets them. A part received 10 times and sent 4 shows 6; one received 3 and
            // sent 3 nets 0 and is dropped.
            var q =
                $@"SELECT UNr, Nr, SUM(Val) AS Amount, Descript AS Caption FROM
                (
                    SELECT Parts.UNr, Actions.PartID AS Nr, SUM(Value) AS Val, Parts.Descript FROM (Actions INNER JOIN Parts ON Actions.PartID = Parts.ID)
                    WHERE AccountNrTo={ParentId}{partIdCondition} GROUP BY Parts.UNr, Actions.PartID, Parts.Descript
                    UNION
                    SELECT Parts.UNr, Actions.PartID AS Nr, -SUM(Value) AS Val, Parts.Descript FROM (Actions INNER JOIN Parts ON Actions.PartID = Parts.ID)
                    WHERE AccountNrFrom={ParentId}{partIdCondition} GROUP BY Parts.UNr, Actions.PartID, Parts.Descript
                ) AS S
                GROUP BY S.UNr, S.Nr, S.Descript
                HAVING SUM(Val) > 0
                ORDER BY S.UNr";
            return q;
        }
    }
}
