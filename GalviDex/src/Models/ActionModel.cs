/*
 * Holds the editable state of one action for a data-bound form: its data fields, per-field lock
 * flags and section visibility flags, most of them raising change notifications through
 * BaseModel.SetField. The address list is created once in the constructor and filled by its
 * caller. AddressLock and AddressEnabled work as a pair: the lock setter raises a change for both
 * names, while the enabled getter is computed from the lock, so the two values cannot disagree.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;

namespace GalviDex.Models
{
    public class ActionModel : BaseModel
    {
        public ActionModel()
        {
            // Created here so a binding never sees a null list. The Addresses setter raises no
            // notification, so a bound control is not told when the whole collection is replaced,
            // while items added to it are reported by the collection's own events.
            Addresses = new ObservableCollection<SelectListItem>();
        }
        private string _captionText;
        private DateTime? _dateStart;
        private DateTime? _dateEnd;
        private int _addressNr;
        private int _debit;
        private int _value;
        private int? _unr;
        private string _text;
        private int _tid;
        private float _price;
        private string _userName;
        private string _mid;
        private long _nr;
        private bool _valueLock;
        private bool _midLock;
        private bool _addressLock;
        /// <summary>
        /// Starts true to match the unlocked default of _addressLock. AddressLock keeps it equal to
        /// the opposite of the lock, so SetField can tell when AddressEnabled really changed; the
        /// AddressEnabled getter never reads it.
        /// </summary>
        private bool _addressEnabled = true;
        private bool _textLock;
        private bool _priceLock;
        private bool _plannedVisibility;
        private bool _activeVisiblity;
        private bool _doneVisibility;
        private bool _commissionDataVisiblity;
        private string _commissionCaption;
        

        //Action caption
        public string CaptionText { get => _captionText; set => SetField(ref _captionText, value, nameof(CaptionText)); }
        /// <summary>
        /// CaptionColor, WTActionType and WTActionState are plain auto-properties, so a bound view
        /// is not told when they change.
        /// </summary>
        public Color CaptionColor { get; set; }
        public int WTActionType { get; set; }
        public int WTActionState { get; set; }


        //DataField
        public DateTime? DateStart
        {
            // Null means no start date is set; SetField compares nullable values, so assigning the
            // same date again raises nothing.
            get => _dateStart;
            set => SetField(ref _dateStart, value, nameof(DateStart));
        }

        public DateTime? DateEnd
        {
            get => _dateEnd;
            set => SetField(ref _dateEnd, value, nameof(DateEnd));
        }

        public int AddressNr
        {
            get => _addressNr;
            set => SetField(ref _addressNr, value, nameof(AddressNr));
        }

        public int Debit
        {
            get => _debit;
            set => SetField(ref _debit, value, nameof(Debit));
        }

        public int Value
        {
            get => _value;
            set => SetField(ref _value, value, nameof(Value));
        }

        public int? UNr
        {
            get => _unr;
            set => SetField(ref _unr, value, nameof(UNr));
        }

        public string Text
        {
            get => _text;
            set => SetField(ref _text, value, nameof(Text));
        }

        public int TID
        {
            get => _tid;
            set => SetField(ref _tid, value, nameof(TID));
        }

        public float Price
        {
            // SetField compares floats exactly, so only a value that differs at all raises a
            // change.
            get => _price;
            set => SetField(ref _price, value, nameof(Price));
        }

        public string UserName
        {
            get => _userName;
            set => SetField(ref _userName, value, nameof(UserName));
        }

        public string MID
        {
            get => _mid;
            set => SetField(ref _mid, value, nameof(MID));
        }

        public long Nr
        {
            get => _nr;
            set => SetField(ref _nr, value, nameof(Nr));
        }

        //Data
        public ObservableCollection<SelectListItem> Addresses { get; set; }

        //Locked fields
        public bool ValueLock { get => _valueLock; set => SetField(ref _valueLock, value, nameof(ValueLock)); }
        public bool MIDLock { get => _midLock; set => SetField(ref _midLock, value, nameof(MIDLock)); }
        public bool AddressLock
        {
            get => _addressLock;
            set
            {
                // Both calls are needed, because the first raises AddressLock and the second
                // raises AddressEnabled. Example: setting true from the default stores true, then
                // moves _addressEnabled from true to false, raising both names; setting true a
                // second time changes neither field and raises nothing.
                SetField(ref _addressLock, value, nameof(AddressLock));
                SetField(ref _addressEnabled, !value, nameof(AddressEnabled));
            }
        }
        /// <summary>
        /// Derived from _addressLock. AddressLock also raises a change for this name, so a control
        /// bound here is refreshed when the lock changes.
        /// </summary>
        public bool AddressEnabled { get => !_addressLock; }
        public bool TextLock { get => _textLock; set => SetField(ref _textLock, value, nameof(TextLock)); }
        public bool PriceLock { get => _priceLock; set => SetField(ref _priceLock, value, nameof(PriceLock)); }

        //Visiblity
        public bool PlannedVisibility { get => _plannedVisibility; set => SetField(ref _plannedVisibility, value, nameof(PlannedVisibility)); }
        public bool ActiveVisibility { get => _activeVisiblity; set => SetField(ref _activeVisiblity, value, nameof(ActiveVisibility)); }
        public bool DoneVisibility { get => _doneVisibility; set => SetField(ref _doneVisibility, value, nameof(DoneVisibility)); }
        public bool CommissionDataVisibility { get => _commissionDataVisiblity; set => SetField(ref _commissionDataVisiblity, value, nameof(CommissionDataVisibility)); }
        public string CommissionCaption { get => _commissionCaption; set => SetField(ref _commissionCaption, value, nameof(CommissionCaption)); }
    }
}
