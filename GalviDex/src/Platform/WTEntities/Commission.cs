/*
 * Maps rows of the Commissions table and creates new commissions with generated captions.
 * GetNewInstance builds an unsaved commission whose caption comes from GetNewDefaultCaption, which
 * appends a three-digit counter to a prefix and picks the next number after the existing captions.
 * Address loads the linked address on first access, and MarkAsDone closes a commission and writes
 * it back at once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// DB entity for local entity base class 'Commission'
    /// provides information/data of commissions for current user company
    /// </summary>
    [DBTable("", TableName = "Commissions", KeyName = "Nr")]
    public class Commission : WTEntity, ITempSettingBound
    {
        public Commission() : base(null, 0) { }
        /// <summary>
        /// Private, so other code creates commissions through the parameterless constructor or
        /// GetNewInstance.
        /// </summary>
        Commission(WTDataProvider wtdp = null) : base(wtdp) { }

        public static Commission GetNewInstance(string defaultCaption = null, int? addressNr = null, CommissionStates commissionState = CommissionStates.Active)
        {
            // The result is not inserted, so the caller must save it. DateStart is set to the
            // current local time.
            return new Commission
            {
                Caption = GetNewDefaultCaption(defaultCaption),
                DateStart = DateTime.Now,
                AddressNr = addressNr,
                CommissionState = commissionState,
            };
        }

        public static string GetNewDefaultCaption(string defaultCaption = null, IEnumerable<string> existingCaptions = null)
        {
            const int COUNTER_DIGITS = 3;
            var wtdp = WTDataProvider.GetDefaultInstance();
            var i = 1;
            var columnSize = new FieldProperties(wtdp, "Commissions", "Caption").ColumnSize;
            // The prefix is cut so that it fits the column together with a dash and the counter.
            // Example: with a column size of 20, the prefix keeps at most 16 characters, and
            // adding '-' and '001' makes 20.
            defaultCaption = (defaultCaption ?? String.Format("{0:yyyy-MM-dd}", DateTime.Now)).Left(columnSize - COUNTER_DIGITS - 1) + "-";
            existingCaptions = existingCaptions ?? wtdp.OpenDataTable($"SELECT Caption FROM Commissions WHERE Caption LIKE '{defaultCaption.Replace("'", "''")}%' ORDER BY Caption DESC").AsEnumerable().Select(dr => dr[0].ToString());
            // Materialised once because it is enumerated twice, by Any and by the counter query.
            var captions = existingCaptions as IList<string> ?? existingCaptions.ToList();
            if (captions.Any())
            {
                try
                {
                    // Only captions whose remainder after the prefix ends in three digits are
                    // counted, and their last three characters are used. Example: existing
                    // 'Job-001' and 'Job-007' give 8 and the caption 'Job-008'.
                    i = captions
                        .Where(c => c.StartsWith(defaultCaption) && Regex.IsMatch(c.Substring(defaultCaption.Length), $"[0-9]{{{COUNTER_DIGITS}}}$"))
                        .Select(c => Convert.ToInt32(c.Right(COUNTER_DIGITS)))
                        .Max() + 1;
                }
                catch (InvalidOperationException) { }
            }
            return String.Format("{0}{1:000}", defaultCaption, i);
        }

        string _Caption;
        [DBFieldString(DefaultValue = null)]
        public string Caption
        {
            get { return _Caption; }
            set { SetField(ref _Caption, value); }
        }

        string _Subject;
        [DBFieldString(DefaultValue = null)]
        public string Subject
        {
            get { return _Subject; }
            set { SetField(ref _Subject, value); }
        }

        int? _AddressNr;
        [DBFieldInt(DefaultValue = null)]
        public int? AddressNr
        {
            get { return _AddressNr; }
            set { SetField(ref _AddressNr, value); }
        }

        string _Text;
        /// <summary>
        /// The brackets quote the column name in SQL.
        /// </summary>
        [DBFieldString(DBFieldName = "[Text]", DefaultValue = null)]
        public string Text
        {
            get { return _Text; }
            set { SetField(ref _Text, value); }
        }

        DateTime? _DateStart;
        [DBFieldDateTime(DefaultValue = null)]
        public DateTime? DateStart
        {
            get { return _DateStart; }
            set { SetField(ref _DateStart, value); }
        }

        DateTime? _DateEnd;
        [DBFieldDateTime(DefaultValue = null)]
        public DateTime? DateEnd
        {
            get { return _DateEnd; }
            set { SetField(ref _DateEnd, value); }
        }

        short _StateNr;
        [DBFieldShort(DBFieldName = "State")]
        public short StateNr
        {
            get { return _StateNr; }
            set { SetField(ref _StateNr, value); }
        }

        public CommissionStates CommissionState
        {
            get { return (CommissionStates)StateNr; }
            set { StateNr = (short)value; }
        }

        public AddressType _Address;
        public AddressType Address
        {
            get
            {
                // Created once from AddressNr. Later calls reuse the same object but still call
                // FillData(false) each time.
                if (_Address == null && AddressNr.HasValue)
                    _Address = new AddressType(WTDP, AddressNr.Value);
                if (_Address != null)
                    _Address.FillData(false);
                return _Address;
            }
        }

        public void MarkAsDone()
        {
            CommissionState = CommissionStates.Done;
            DateEnd = DateTime.Now;
            // Persists immediately, so the new state and end time are written to the database at
            // once rather than left unsaved.
            DBUpdate();
        }

        public string SettingName()
        {
            return "ActiveCommissionNr";
        }
    }

}
