/*
 * Extends Tool with the full set of tool columns, one property per column, each marked with a
 * DBField attribute that records its column type and, where given, a default value. Most
 * properties keep a private backing field and call OnPropertyChanged with their own name, usually
 * only when the new value differs. The exceptions are MDate and MSign, which are auto-properties
 * that raise nothing; Weight and Price, which notify on every assignment; and WarningThreshold,
 * which hands the work to the inherited SetField. WarningThresholdString gives WarningThreshold a
 * percentage text form for editing. GetPartNG and GetPartCut query ToolParts through the inherited
 * WTDP provider, filtered by this tool's Nr, and return one fully loaded Part_allData, or null
 * when nothing matches.
 */
using System;
using System.Data;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Represents the entity view instance of the Tools table.
    /// </summary>
    public class Tool_allData : Tool
    {
        #region Constructor

        /// <summary>
        /// Called with no arguments, C# overload resolution picks this constructor over the one
        /// whose parameters are all optional, so Tool's parameterless constructor runs; no provider
        /// or number is passed on, yet GetPartNG and GetPartCut both build their queries from WTDP
        /// and Nr.
        /// </summary>
        public Tool_allData() { }
        /// <summary>
        /// Forwards both arguments unchanged to Tool, including the defaults, so new
        /// Tool_allData(wtdp) reaches the base with activeNr 0 and leaves the meaning of that zero
        /// to Tool.
        /// </summary>
        public Tool_allData(WTDataProvider wtdp = null, long activeNr = 0) : base(wtdp, activeNr) { }

        #endregion // Constructor

        #region Members

        #region Drawing

        /// <summary>
        /// Holds whatever array reference the setter receives; no copy is made, so bytes changed
        /// later through the caller's array also show up here.
        /// </summary>
        byte[] _Drawing;
        [DBFieldBLOB(DefaultValue = null)]
        public virtual byte[] Drawing
        {
            get { return _Drawing; }
            set
            {
                // Arrays are compared by reference here, not by content: assigning a new array
                // with identical bytes raises the event, while editing the stored array in place
                // and assigning that same array again raises nothing.
                if (value != _Drawing)
                {
                    _Drawing = value;
                    // The field is written before notifying, so a handler that reads Drawing
                    // during the event sees the new array; swapping the two lines would show it
                    // the old one.
                    OnPropertyChanged("Drawing");
                }
            }
        }

        #endregion // Drawing

        #region DModified

        bool _DModified;
        /// <summary>
        /// This attribute gives no DefaultValue, unlike the one on Preferred, which asks for true;
        /// the backing field starts false either way because C# zero-initializes fields.
        /// </summary>
        [DBFieldBool]
        public bool DModified
        {
            get { return _DModified; }
            set
            {
                if (value != _DModified)
                {
                    _DModified = value;
                    // The name string must match the property exactly, since listeners that filter
                    // on the name ignore any other spelling.
                    OnPropertyChanged("DModified");
                }
            }
        }

        #endregion // DModified

        #region MDate

        /// <summary>
        /// MDate is a virtual auto-property with no equality check and no OnPropertyChanged call,
        /// so a bound view is not told when it changes; a derived class may override it to add
        /// that.
        /// </summary>
        [DBFieldDateTime(DefaultValue = null)]
        public virtual DateTime? MDate { get; set; }

        #endregion // MDate

        #region MSign

        /// <summary>
        /// Like MDate, MSign is a virtual auto-property that raises no change event; its attribute
        /// records a null default, and a fresh instance also holds null because the
        /// compiler-generated field starts that way.
        /// </summary>
        [DBFieldString(DefaultValue = null)]
        public virtual string MSign { get; set; }

        #endregion // MSign

        #region MachineNr

        /// <summary>
        /// The setter uses the lifted comparison for int?: null against null counts as equal and
        /// raises nothing, while null against 0 counts as different, so setting 0 on a new instance
        /// does raise MachineNr.
        /// </summary>
        int? _MachineNr;
        [DBFieldInt(DefaultValue = null)]
        public int? MachineNr
        {
            get { return _MachineNr; }
            set
            {
                if (value != _MachineNr)
                {
                    _MachineNr = value;
                    OnPropertyChanged("MachineNr");
                }
            }
        }

        #endregion // MachineNr

        #region KeyWord

        /// <summary>
        /// String != compares contents ordinally and case-sensitively, so replacing "abc" with
        /// "ABC" raises the event, while an equal string from another source raises nothing; null
        /// and the empty string count as different.
        /// </summary>
        string _KeyWord;
        [DBFieldString(DefaultValue = null)]
        public string KeyWord
        {
            get { return _KeyWord; }
            set
            {
                if (value != _KeyWord)
                {
                    _KeyWord = value;
                    OnPropertyChanged("KeyWord");
                }
            }
        }

        #endregion // KeyWord

        #region Coolent

        /// <summary>
        /// Plain bool with no attribute default; it starts false until something assigns it.
        /// </summary>
        bool _Coolent;
        [DBFieldBool]
        public bool Coolent
        {
            get { return _Coolent; }
            set
            {
                if (value != _Coolent)
                {
                    _Coolent = value;
                    OnPropertyChanged("Coolent");
                }
            }
        }

        #endregion // Coolent

        #region CenterCut

        bool _CenterCut;
        [DBFieldBool]
        public bool CenterCut
        {
            get { return _CenterCut; }
            set
            {
                if (value != _CenterCut)
                {
                    _CenterCut = value;
                    OnPropertyChanged("CenterCut");
                }
            }
        }

        #endregion // CenterCut

        #region Sense

        /// <summary>
        /// Starts at 0 because C# zero-initializes fields; the attribute below records a default of
        /// 1, and nothing in this setter applies that default.
        /// </summary>
        short _Sense;
        [DBFieldShort(DefaultValue = (short)1)]
        public short Sense
        {
            get { return _Sense; }
            set
            {
                if (value != _Sense)
                {
                    _Sense = value;
                    OnPropertyChanged("Sense");
                }
            }
        }

        #endregion // Sense

        #region Width

        /// <summary>
        /// Floats compare by exact value, so two numbers that print alike but differ in the last
        /// bit count as a change; NaN never equals itself, so assigning NaN over NaN raises the
        /// event on every assignment.
        /// </summary>
        float _Width;
        [DBFieldFloat]
        public float Width
        {
            get { return _Width; }
            set
            {
                if (value != _Width)
                {
                    _Width = value;
                    OnPropertyChanged("Width");
                }
            }
        }

        #endregion // Width

        #region Length

        /// <summary>
        /// Same exact-value float rule as Width; with no nullable type, 0 stands both for a
        /// measured zero and for "never set".
        /// </summary>
        float _Length;
        [DBFieldFloat]
        public float Length
        {
            get { return _Length; }
            set
            {
                if (value != _Length)
                {
                    _Length = value;
                    OnPropertyChanged("Length");
                }
            }
        }

        #endregion // Length

        #region CArc

        /// <summary>
        /// CArc and CMainArc are separate fields with separate events; setting one leaves the other
        /// and its listeners untouched.
        /// </summary>
        float _CArc;
        [DBFieldFloat]
        public float CArc
        {
            get { return _CArc; }
            set
            {
                if (value != _CArc)
                {
                    _CArc = value;
                    OnPropertyChanged("CArc");
                }
            }
        }

        #endregion // CArc

        #region CMainArc

        float _CMainArc;
        [DBFieldFloat]
        public float CMainArc
        {
            get { return _CMainArc; }
            set
            {
                if (value != _CMainArc)
                {
                    _CMainArc = value;
                    OnPropertyChanged("CMainArc");
                }
            }
        }

        #endregion // CMainArc

        #region Da

        /// <summary>
        /// Da through v3 repeat the non-nullable float pattern of Width: the value is 0 until
        /// assigned, and an event is raised only when an assignment changes the stored bits.
        /// </summary>
        float _Da;
        [DBFieldFloat]
        public float Da
        {
            get { return _Da; }
            set
            {
                if (value != _Da)
                {
                    _Da = value;
                    OnPropertyChanged("Da");
                }
            }
        }

        #endregion // Da

        #region Ds

        float _Ds;
        [DBFieldFloat]
        public float Ds
        {
            get { return _Ds; }
            set
            {
                if (value != _Ds)
                {
                    _Ds = value;
                    OnPropertyChanged("Ds");
                }
            }
        }

        #endregion // Ds

        #region Dp

        /// <summary>
        /// Dp follows the same pattern; the setter accepts any float, including negative values and
        /// infinities, because no range check is done here.
        /// </summary>
        float _Dp;
        [DBFieldFloat]
        public float Dp
        {
            get { return _Dp; }
            set
            {
                if (value != _Dp)
                {
                    _Dp = value;
                    OnPropertyChanged("Dp");
                }
            }
        }

        #endregion // Dp

        #region La

        float _La;
        [DBFieldFloat]
        public float La
        {
            get { return _La; }
            set
            {
                if (value != _La)
                {
                    _La = value;
                    OnPropertyChanged("La");
                }
            }
        }

        #endregion // La

        #region g

        /// <summary>
        /// The lowercase property name is also the string passed to OnPropertyChanged, so a binding
        /// or a listener filtering on names has to use "g", not "G".
        /// </summary>
        float _g;
        [DBFieldFloat]
        public float g
        {
            get { return _g; }
            set
            {
                if (value != _g)
                {
                    _g = value;
                    OnPropertyChanged("g");
                }
            }
        }

        #endregion // g

        #region p

        /// <summary>
        /// The same case rule applies to "p", and further down to "v2" and "v3".
        /// </summary>
        float _p;
        [DBFieldFloat]
        public float p
        {
            get { return _p; }
            set
            {
                if (value != _p)
                {
                    _p = value;
                    OnPropertyChanged("p");
                }
            }
        }

        #endregion // p

        #region Xc

        float _Xc;
        [DBFieldFloat]
        public float Xc
        {
            get { return _Xc; }
            set
            {
                if (value != _Xc)
                {
                    _Xc = value;
                    OnPropertyChanged("Xc");
                }
            }
        }

        #endregion // Xc

        #region v2

        /// <summary>
        /// v2 and v3 follow the float pattern as well; nothing links their values to each other or
        /// to Xc.
        /// </summary>
        float _v2;
        [DBFieldFloat]
        public float v2
        {
            get { return _v2; }
            set
            {
                if (value != _v2)
                {
                    _v2 = value;
                    OnPropertyChanged("v2");
                }
            }
        }

        #endregion // v2

        #region v3

        float _v3;
        [DBFieldFloat]
        public float v3
        {
            get { return _v3; }
            set
            {
                if (value != _v3)
                {
                    _v3 = value;
                    OnPropertyChanged("v3");
                }
            }
        }

        #endregion // v3

        #region Rem

        /// <summary>
        /// Rem uses the same ordinal string check as KeyWord; it records a null default and starts
        /// out null.
        /// </summary>
        string _Rem;
        [DBFieldString(DefaultValue = null)]
        public string Rem
        {
            get { return _Rem; }
            set
            {
                if (value != _Rem)
                {
                    _Rem = value;
                    OnPropertyChanged("Rem");
                }
            }
        }

        #endregion // Rem

        #region ClassNr

        /// <summary>
        /// ClassNr is an int? like MachineNr, so clearing an already-null value raises nothing,
        /// while assigning any number over null raises the event.
        /// </summary>
        int? _ClassNr;
        [DBFieldInt(DefaultValue = null)]
        public int? ClassNr
        {
            get { return _ClassNr; }
            set
            {
                if (value != _ClassNr)
                {
                    _ClassNr = value;
                    OnPropertyChanged("ClassNr");
                }
            }
        }

        #endregion // ClassNr

        #region Weight

        /// <summary>
        /// Unlike most setters here, this one has no equality guard: assigning the current value
        /// again still raises a Weight event, so every assignment produces one notification.
        /// </summary>
        float _Weight;
        [DBFieldFloat]
        public float Weight
        {
            get { return _Weight; }
            set
            {
                _Weight = value;
                OnPropertyChanged("Weight");
            }
        }

        #endregion // Weight

        #region Price

        /// <summary>
        /// Price behaves like Weight: every assignment stores the value and notifies, even when
        /// nothing changed.
        /// </summary>
        float _Price;
        [DBFieldFloat]
        public float Price
        {
            get { return _Price; }
            set
            {
                _Price = value;
                OnPropertyChanged("Price");
            }
        }

        #endregion // Price

        #region StockState

        /// <summary>
        /// StockState has the same mismatch as Sense: the attribute records 1, the backing field
        /// starts at 0, and this setter does not bridge the two.
        /// </summary>
        short _StockState;
        [DBFieldShort(DefaultValue = (short)1)]
        public short StockState
        {
            get { return _StockState; }
            set
            {
                if (value != _StockState)
                {
                    _StockState = value;
                    OnPropertyChanged("StockState");
                }
            }
        }

        #endregion // StockState

        #region GDate

        /// <summary>
        /// DateTime? equality compares ticks and ignores Kind, so replacing a Local value with a
        /// Utc value that has the same ticks counts as no change and raises nothing.
        /// </summary>
        DateTime? _GDate;
        [DBFieldDateTime(DefaultValue = null)]
        public DateTime? GDate
        {
            get { return _GDate; }
            set
            {
                if (value != _GDate)
                {
                    _GDate = value;
                    OnPropertyChanged("GDate");
                }
            }
        }

        #endregion // GDate

        #region Locked

        /// <summary>
        /// Locked is a plain stored flag; the setter does not consult it, so writes to the other
        /// properties still go through while it is true.
        /// </summary>
        bool _Locked;
        [DBFieldBool]
        public bool Locked
        {
            get { return _Locked; }
            set
            {
                if (value != _Locked)
                {
                    _Locked = value;
                    OnPropertyChanged("Locked");
                }
            }
        }

        #endregion // Locked

        #region Preferred

        /// <summary>
        /// The attribute records true, but the backing field starts false; until it is assigned or
        /// filled from the attribute, Preferred reads false on a new instance.
        /// </summary>
        bool _Preferred;
        [DBFieldBool(DefaultValue = true)]
        public bool Preferred
        {
            get { return _Preferred; }
            set
            {
                if (value != _Preferred)
                {
                    _Preferred = value;
                    OnPropertyChanged("Preferred");
                }
            }
        }

        #endregion // Preferred

        #region UserID

        /// <summary>
        /// UserID uses the same case-sensitive string check as KeyWord, so "abc" and "ABC" are
        /// treated as different users by the change test.
        /// </summary>
        string _UserID;
        [DBFieldString(DefaultValue = null)]
        public string UserID
        {
            get { return _UserID; }
            set
            {
                if (value != _UserID)
                {
                    _UserID = value;
                    OnPropertyChanged("UserID");
                }
            }
        }

        #endregion // UserID

        #region OldName

        /// <summary>
        /// OldName and ReplacedBy are stored as free text; their setters check nothing against
        /// other tools.
        /// </summary>
        string _OldName;
        [DBFieldString(DefaultValue = null)]
        public string OldName
        {
            get { return _OldName; }
            set
            {
                if (value != _OldName)
                {
                    _OldName = value;
                    OnPropertyChanged("OldName");
                }
            }
        }

        #endregion // OldName

        #region ReplacedBy

        string _ReplacedBy;
        [DBFieldString(DefaultValue = null)]
        public string ReplacedBy
        {
            get { return _ReplacedBy; }
            set
            {
                if (value != _ReplacedBy)
                {
                    _ReplacedBy = value;
                    OnPropertyChanged("ReplacedBy");
                }
            }
        }

        #endregion // ReplacedBy

        #region X1

        /// <summary>
        /// X1 through X3 are non-nullable floats, unlike X1Min, X1Max and the other nullable floats
        /// further down, so 0 and "not set" cannot be told apart for them.
        /// </summary>
        float _X1;
        [DBFieldFloat]
        public float X1
        {
            get { return _X1; }
            set
            {
                if (value != _X1)
                {
                    _X1 = value;
                    OnPropertyChanged("X1");
                }
            }
        }

        #endregion // X1

        #region Z1

        float _Z1;
        [DBFieldFloat]
        public float Z1
        {
            get { return _Z1; }
            set
            {
                if (value != _Z1)
                {
                    _Z1 = value;
                    OnPropertyChanged("Z1");
                }
            }
        }

        #endregion // Z1

        #region Z1a

        /// <summary>
        /// Z1a is declared before X1a and Z2 before X2; the declaration order of these properties
        /// has no effect on storage or on the events raised.
        /// </summary>
        float _Z1a;
        [DBFieldFloat]
        public float Z1a
        {
            get { return _Z1a; }
            set
            {
                if (value != _Z1a)
                {
                    _Z1a = value;
                    OnPropertyChanged("Z1a");
                }
            }
        }

        #endregion // Z1a

        #region X1a

        float _X1a;
        [DBFieldFloat]
        public float X1a
        {
            get { return _X1a; }
            set
            {
                if (value != _X1a)
                {
                    _X1a = value;
                    OnPropertyChanged("X1a");
                }
            }
        }

        #endregion // X1a

        #region Z2

        float _Z2;
        [DBFieldFloat]
        public float Z2
        {
            get { return _Z2; }
            set
            {
                if (value != _Z2)
                {
                    _Z2 = value;
                    OnPropertyChanged("Z2");
                }
            }
        }

        #endregion // Z2

        #region X2

        float _X2;
        [DBFieldFloat]
        public float X2
        {
            get { return _X2; }
            set
            {
                if (value != _X2)
                {
                    _X2 = value;
                    OnPropertyChanged("X2");
                }
            }
        }

        #endregion // X2

        #region Z2a

        float _Z2a;
        [DBFieldFloat]
        public float Z2a
        {
            get { return _Z2a; }
            set
            {
                if (value != _Z2a)
                {
                    _Z2a = value;
                    OnPropertyChanged("Z2a");
                }
            }
        }

        #endregion // Z2a

        #region X2a

        float _X2a;
        [DBFieldFloat]
        public float X2a
        {
            get { return _X2a; }
            set
            {
                if (value != _X2a)
                {
                    _X2a = value;
                    OnPropertyChanged("X2a");
                }
            }
        }

        #endregion // X2a

        #region Z3

        float _Z3;
        [DBFieldFloat]
        public float Z3
        {
            get { return _Z3; }
            set
            {
                if (value != _Z3)
                {
                    _Z3 = value;
                    OnPropertyChanged("Z3");
                }
            }
        }

        #endregion // Z3

        #region X3

        float _X3;
        [DBFieldFloat]
        public float X3
        {
            get { return _X3; }
            set
            {
                if (value != _X3)
                {
                    _X3 = value;
                    OnPropertyChanged("X3");
                }
            }
        }

        #endregion // X3

        #region Orientation

        /// <summary>
        /// Orientation is a short with no attribute default, so it starts at 0, and the setter
        /// accepts any value from -32768 to 32767.
        /// </summary>
        short _Orientation;
        [DBFieldShort]
        public short Orientation
        {
            get { return _Orientation; }
            set
            {
                if (value != _Orientation)
                {
                    _Orientation = value;
                    OnPropertyChanged("Orientation");
                }
            }
        }

        #endregion // Orientation

        #region RColl

        /// <summary>
        /// RColl and LColl are independent floats; setting one does not adjust or validate the
        /// other.
        /// </summary>
        float _RColl;
        [DBFieldFloat]
        public float RColl
        {
            get { return _RColl; }
            set
            {
                if (value != _RColl)
                {
                    _RColl = value;
                    OnPropertyChanged("RColl");
                }
            }
        }

        #endregion // RColl

        #region LColl

        float _LColl;
        [DBFieldFloat]
        public float LColl
        {
            get { return _LColl; }
            set
            {
                if (value != _LColl)
                {
                    _LColl = value;
                    OnPropertyChanged("LColl");
                }
            }
        }

        #endregion // LColl

        #region C1

        /// <summary>
        /// C1 to C15 are fifteen separate nullable strings with matching event names "C1" to "C15";
        /// nothing here ties them together or limits their length.
        /// </summary>
        string _C1;
        [DBFieldString(DefaultValue = null)]
        public string C1
        {
            get { return _C1; }
            set
            {
                if (value != _C1)
                {
                    _C1 = value;
                    OnPropertyChanged("C1");
                }
            }
        }

        #endregion // C1

        #region C2

        string _C2;
        [DBFieldString(DefaultValue = null)]
        public string C2
        {
            get { return _C2; }
            set
            {
                if (value != _C2)
                {
                    _C2 = value;
                    OnPropertyChanged("C2");
                }
            }
        }

        #endregion // C2

        #region C3

        string _C3;
        [DBFieldString(DefaultValue = null)]
        public string C3
        {
            get { return _C3; }
            set
            {
                if (value != _C3)
                {
                    _C3 = value;
                    OnPropertyChanged("C3");
                }
            }
        }

        #endregion // C3

        #region C4

        string _C4;
        [DBFieldString(DefaultValue = null)]
        public string C4
        {
            get { return _C4; }
            set
            {
                if (value != _C4)
                {
                    _C4 = value;
                    OnPropertyChanged("C4");
                }
            }
        }

        #endregion // C4

        #region C5

        string _C5;
        [DBFieldString(DefaultValue = null)]
        public string C5
        {
            get { return _C5; }
            set
            {
                if (value != _C5)
                {
                    _C5 = value;
                    OnPropertyChanged("C5");
                }
            }
        }

        #endregion // C5

        #region C6

        string _C6;
        [DBFieldString(DefaultValue = null)]
        public string C6
        {
            get { return _C6; }
            set
            {
                if (value != _C6)
                {
                    _C6 = value;
                    OnPropertyChanged("C6");
                }
            }
        }

        #endregion // C6

        #region C7

        string _C7;
        [DBFieldString(DefaultValue = null)]
        public string C7
        {
            get { return _C7; }
            set
            {
                if (value != _C7)
                {
                    _C7 = value;
                    OnPropertyChanged("C7");
                }
            }
        }

        #endregion // C7

        #region C8

        string _C8;
        [DBFieldString(DefaultValue = null)]
        public string C8
        {
            get { return _C8; }
            set
            {
                if (value != _C8)
                {
                    _C8 = value;
                    OnPropertyChanged("C8");
                }
            }
        }

        #endregion // C8

        #region C9

        string _C9;
        [DBFieldString(DefaultValue = null)]
        public string C9
        {
            get { return _C9; }
            set
            {
                if (value != _C9)
                {
                    _C9 = value;
                    OnPropertyChanged("C9");
                }
            }
        }

        #endregion // C9

        #region C10

        string _C10;
        [DBFieldString(DefaultValue = null)]
        public string C10
        {
            get { return _C10; }
            set
            {
                if (value != _C10)
                {
                    _C10 = value;
                    OnPropertyChanged("C10");
                }
            }
        }

        #endregion // C10

        #region C11

        string _C11;
        [DBFieldString(DefaultValue = null)]
        public string C11
        {
            get { return _C11; }
            set
            {
                if (value != _C11)
                {
                    _C11 = value;
                    OnPropertyChanged("C11");
                }
            }
        }

        #endregion // C11

        #region C12

        string _C12;
        [DBFieldString(DefaultValue = null)]
        public string C12
        {
            get { return _C12; }
            set
            {
                if (value != _C12)
                {
                    _C12 = value;
                    OnPropertyChanged("C12");
                }
            }
        }

        #endregion // C12

        #region C13

        string _C13;
        [DBFieldString(DefaultValue = null)]
        public string C13
        {
            get { return _C13; }
            set
            {
                if (value != _C13)
                {
                    _C13 = value;
                    OnPropertyChanged("C13");
                }
            }
        }

        #endregion // C13

        #region C14

        string _C14;
        [DBFieldString(DefaultValue = null)]
        public string C14
        {
            get { return _C14; }
            set
            {
                if (value != _C14)
                {
                    _C14 = value;
                    OnPropertyChanged("C14");
                }
            }
        }

        #endregion // C14

        #region C15

        string _C15;
        [DBFieldString(DefaultValue = null)]
        public string C15
        {
            get { return _C15; }
            set
            {
                if (value != _C15)
                {
                    _C15 = value;
                    OnPropertyChanged("C15");
                }
            }
        }

        #endregion // C15

        #region ToolInfoLink

        /// <summary>
        /// ToolInfoLink is stored as plain text; the setter does not check its format or whether it
        /// can be reached.
        /// </summary>
        string _ToolInfoLink;
        [DBFieldString(DefaultValue = null)]
        public string ToolInfoLink
        {
            get { return _ToolInfoLink; }
            set
            {
                if (value != _ToolInfoLink)
                {
                    _ToolInfoLink = value;
                    OnPropertyChanged("ToolInfoLink");
                }
            }
        }

        #endregion // ToolInfoLink

        #region WarningThreshold

        /// <summary>
        /// This setter hands the field by reference to the inherited SetField together with the
        /// name; whether the value is compared and notified there is decided in the base, not here.
        /// </summary>
        float _WarningThreshold;
        [DBFieldFloat]
        public float WarningThreshold
        {
            get { return _WarningThreshold; }
            set { SetField(ref _WarningThreshold, value, "WarningThreshold"); }
        }

        #endregion // WarningThreshold

        #region WarningThresholdString

        /// <summary>
        /// This property carries no DBField attribute, unlike the stored members around it; it has
        /// no field of its own and only reads and writes WarningThreshold.
        /// </summary>
        public string WarningThresholdString
        {
            // "P0" multiplies by 100 and rounds to a whole percent, using the current culture's
            // symbol and layout: under en-US, 0.25 gives "25%", 1.5 gives "150%" and 0.004 gives
            // "0%".
            get { return WarningThreshold.ToString("P0", System.Globalization.CultureInfo.CurrentCulture); }
            // No event is raised under the name WarningThresholdString, so a view bound to this
            // text learns of a change only if some other code notifies under that name.
            set
            {
                // v is read only when TryParse reports success; on failure the threshold keeps its
                // old value, and this setter throws no exception of its own.
                float v;
                if (WTPercentValueFormatter.TryParse(value, out v))
                { WarningThreshold = v; }
            }
        }

        #endregion // WarningThresholdString

        #region FMax

        /// <summary>
        /// FMax through AngleB are nullable floats: null means no value, 0 is a real value, and
        /// moving between the two raises an event in either direction.
        /// </summary>
        float? _FMax;
        [DBFieldFloat(DefaultValue = null)]
        public float? FMax
        {
            get { return _FMax; }
            set
            {
                if (value != _FMax)
                {
                    _FMax = value;
                    OnPropertyChanged("FMax");
                }
            }
        }

        #endregion // FMax

        #region SiemensType

        float? _SiemensType;
        [DBFieldFloat(DefaultValue = null)]
        public float? SiemensType
        {
            get { return _SiemensType; }
            set
            {
                if (value != _SiemensType)
                {
                    _SiemensType = value;
                    OnPropertyChanged("SiemensType");
                }
            }
        }

        #endregion // SiemensType

        #region SType

        float? _SType;
        [DBFieldFloat(DefaultValue = null)]
        public float? SType
        {
            get { return _SType; }
            set
            {
                if (value != _SType)
                {
                    _SType = value;
                    OnPropertyChanged("SType");
                }
            }
        }

        #endregion // SType

        #region WK

        float? _WK;
        [DBFieldFloat(DefaultValue = null)]
        public float? WK
        {
            get { return _WK; }
            set
            {
                if (value != _WK)
                {
                    _WK = value;
                    OnPropertyChanged("WK");
                }
            }
        }

        #endregion // WK

        #region X1Min

        /// <summary>
        /// The setters do not compare X1Min with X1Max, so a minimum greater than the maximum is
        /// stored as given; the Z1 and R1 pairs below behave the same way.
        /// </summary>
        float? _X1Min;
        [DBFieldFloat(DefaultValue = null)]
        public float? X1Min
        {
            get { return _X1Min; }
            set
            {
                if (value != _X1Min)
                {
                    _X1Min = value;
                    OnPropertyChanged("X1Min");
                }
            }
        }

        #endregion // X1Min

        #region X1Max

        float? _X1Max;
        [DBFieldFloat(DefaultValue = null)]
        public float? X1Max
        {
            get { return _X1Max; }
            set
            {
                if (value != _X1Max)
                {
                    _X1Max = value;
                    OnPropertyChanged("X1Max");
                }
            }
        }

        #endregion // X1Max

        #region Z1Min

        float? _Z1Min;
        [DBFieldFloat(DefaultValue = null)]
        public float? Z1Min
        {
            get { return _Z1Min; }
            set
            {
                if (value != _Z1Min)
                {
                    _Z1Min = value;
                    OnPropertyChanged("Z1Min");
                }
            }
        }

        #endregion // Z1Min

        #region Z1Max

        float? _Z1Max;
        [DBFieldFloat(DefaultValue = null)]
        public float? Z1Max
        {
            get { return _Z1Max; }
            set
            {
                if (value != _Z1Max)
                {
                    _Z1Max = value;
                    OnPropertyChanged("Z1Max");
                }
            }
        }

        #endregion // Z1Max

        #region R1Min

        float? _R1Min;
        [DBFieldFloat(DefaultValue = null)]
        public float? R1Min
        {
            get { return _R1Min; }
            set
            {
                if (value != _R1Min)
                {
                    _R1Min = value;
                    OnPropertyChanged("R1Min");
                }
            }
        }

        #endregion // R1Min

        #region R1Max

        float? _R1Max;
        [DBFieldFloat(DefaultValue = null)]
        public float? R1Max
        {
            get { return _R1Max; }
            set
            {
                if (value != _R1Max)
                {
                    _R1Max = value;
                    OnPropertyChanged("R1Max");
                }
            }
        }

        #endregion // R1Max

        #region R1

        /// <summary>
        /// R1 and R1Measured are separate fields; assigning one does not copy to, compare with or
        /// clear the other.
        /// </summary>
        float? _R1;
        [DBFieldFloat(DefaultValue = null)]
        public float? R1
        {
            get { return _R1; }
            set
            {
                if (value != _R1)
                {
                    _R1 = value;
                    OnPropertyChanged("R1");
                }
            }
        }

        #endregion // R1

        #region R1Measured

        float? _R1Measured;
        [DBFieldFloat(DefaultValue = null)]
        public float? R1Measured
        {
            get { return _R1Measured; }
            set
            {
                if (value != _R1Measured)
                {
                    _R1Measured = value;
                    OnPropertyChanged("R1Measured");
                }
            }
        }

        #endregion // R1Measured

        #region Z0

        /// <summary>
        /// Z0 and the two angles follow the nullable float pattern, with no range limit, so a value
        /// such as 400 is stored as given.
        /// </summary>
        float? _Z0;
        [DBFieldFloat(DefaultValue = null)]
        public float? Z0
        {
            get { return _Z0; }
            set
            {
                if (value != _Z0)
                {
                    _Z0 = value;
                    OnPropertyChanged("Z0");
                }
            }
        }

        #endregion // Z0

        #region AngleA

        float? _AngleA;
        [DBFieldFloat(DefaultValue = null)]
        public float? AngleA
        {
            get { return _AngleA; }
            set
            {
                if (value != _AngleA)
                {
                    _AngleA = value;
                    OnPropertyChanged("AngleA");
                }
            }
        }

        #endregion // AngleA

        #region AngleB

        float? _AngleB;
        [DBFieldFloat(DefaultValue = null)]
        public float? AngleB
        {
            get { return _AngleB; }
            set
            {
                if (value != _AngleB)
                {
                    _AngleB = value;
                    OnPropertyChanged("AngleB");
                }
            }
        }

        #endregion // AngleB

        #region AWV1

        /// <summary>
        /// AWV1, Focus1, Measure1, Range1, Form1, Prog1 and Absolute1 make up a group of seven
        /// strings, and the same seven names repeat with suffixes 2 and 3; the setters do not check
        /// one group against another.
        /// </summary>
        string _AWV1;
        [DBFieldString(DefaultValue = null)]
        public string AWV1
        {
            get { return _AWV1; }
            set
            {
                if (value != _AWV1)
                {
                    _AWV1 = value;
                    OnPropertyChanged("AWV1");
                }
            }
        }

        #endregion // AWV1

        #region Focus1

        string _Focus1;
        [DBFieldString(DefaultValue = null)]
        public string Focus1
        {
            get { return _Focus1; }
            set
            {
                if (value != _Focus1)
                {
                    _Focus1 = value;
                    OnPropertyChanged("Focus1");
                }
            }
        }

        #endregion // Focus1

        #region Measure1

        string _Measure1;
        [DBFieldString(DefaultValue = null)]
        public string Measure1
        {
            get { return _Measure1; }
            set
            {
                if (value != _Measure1)
                {
                    _Measure1 = value;
                    OnPropertyChanged("Measure1");
                }
            }
        }

        #endregion // Measure1

        #region Range1

        /// <summary>
        /// Range1 is text, not a numeric range, so no bounds are parsed or enforced when it is set.
        /// </summary>
        string _Range1;
        [DBFieldString(DefaultValue = null)]
        public string Range1
        {
            get { return _Range1; }
            set
            {
                if (value != _Range1)
                {
                    _Range1 = value;
                    OnPropertyChanged("Range1");
                }
            }
        }

        #endregion // Range1

        #region Form1

        string _Form1;
        [DBFieldString(DefaultValue = null)]
        public string Form1
        {
            get { return _Form1; }
            set
            {
                if (value != _Form1)
                {
                    _Form1 = value;
                    OnPropertyChanged("Form1");
                }
            }
        }

        #endregion // Form1

        #region Prog1

        string _Prog1;
        [DBFieldString(DefaultValue = null)]
        public string Prog1
        {
            get { return _Prog1; }
            set
            {
                if (value != _Prog1)
                {
                    _Prog1 = value;
                    OnPropertyChanged("Prog1");
                }
            }
        }

        #endregion // Prog1

        #region Absolute1

        string _Absolute1;
        [DBFieldString(DefaultValue = null)]
        public string Absolute1
        {
            get { return _Absolute1; }
            set
            {
                if (value != _Absolute1)
                {
                    _Absolute1 = value;
                    OnPropertyChanged("Absolute1");
                }
            }
        }

        #endregion // Absolute1

        #region AWV2

        /// <summary>
        /// The suffix-2 group uses the same null-default string pattern as group 1; its event names
        /// end in "2", and listeners must use those exact names.
        /// </summary>
        string _AWV2;
        [DBFieldString(DefaultValue = null)]
        public string AWV2
        {
            get { return _AWV2; }
            set
            {
                if (value != _AWV2)
                {
                    _AWV2 = value;
                    OnPropertyChanged("AWV2");
                }
            }
        }

        #endregion // AWV2

        #region Focus2

        string _Focus2;
        [DBFieldString(DefaultValue = null)]
        public string Focus2
        {
            get { return _Focus2; }
            set
            {
                if (value != _Focus2)
                {
                    _Focus2 = value;
                    OnPropertyChanged("Focus2");
                }
            }
        }

        #endregion // Focus2

        #region Measure2

        string _Measure2;
        [DBFieldString(DefaultValue = null)]
        public string Measure2
        {
            get { return _Measure2; }
            set
            {
                if (value != _Measure2)
                {
                    _Measure2 = value;
                    OnPropertyChanged("Measure2");
                }
            }
        }

        #endregion // Measure2

        #region Range2

        string _Range2;
        [DBFieldString(DefaultValue = null)]
        public string Range2
        {
            get { return _Range2; }
            set
            {
                if (value != _Range2)
                {
                    _Range2 = value;
                    OnPropertyChanged("Range2");
                }
            }
        }

        #endregion // Range2

        #region Form2

        string _Form2;
        [DBFieldString(DefaultValue = null)]
        public string Form2
        {
            get { return _Form2; }
            set
            {
                if (value != _Form2)
                {
                    _Form2 = value;
                    OnPropertyChanged("Form2");
                }
            }
        }

        #endregion // Form2

        #region Prog2

        string _Prog2;
        [DBFieldString(DefaultValue = null)]
        public string Prog2
        {
            get { return _Prog2; }
            set
            {
                if (value != _Prog2)
                {
                    _Prog2 = value;
                    OnPropertyChanged("Prog2");
                }
            }
        }

        #endregion // Prog2

        #region Absolute2

        string _Absolute2;
        [DBFieldString(DefaultValue = null)]
        public string Absolute2
        {
            get { return _Absolute2; }
            set
            {
                if (value != _Absolute2)
                {
                    _Absolute2 = value;
                    OnPropertyChanged("Absolute2");
                }
            }
        }

        #endregion // Absolute2

        #region AWV3

        /// <summary>
        /// The suffix-3 group mirrors groups 1 and 2; a change to one group raises events only for
        /// that group's own names.
        /// </summary>
        string _AWV3;
        [DBFieldString(DefaultValue = null)]
        public string AWV3
        {
            get { return _AWV3; }
            set
            {
                if (value != _AWV3)
                {
                    _AWV3 = value;
                    OnPropertyChanged("AWV3");
                }
            }
        }

        #endregion // AWV3

        #region Focus3

        string _Focus3;
        [DBFieldString(DefaultValue = null)]
        public string Focus3
        {
            get { return _Focus3; }
            set
            {
                if (value != _Focus3)
                {
                    _Focus3 = value;
                    OnPropertyChanged("Focus3");
                }
            }
        }

        #endregion // Focus3

        #region Measure3

        string _Measure3;
        [DBFieldString(DefaultValue = null)]
        public string Measure3
        {
            get { return _Measure3; }
            set
            {
                if (value != _Measure3)
                {
                    _Measure3 = value;
                    OnPropertyChanged("Measure3");
                }
            }
        }

        #endregion // Measure3

        #region Range3

        string _Range3;
        [DBFieldString(DefaultValue = null)]
        public string Range3
        {
            get { return _Range3; }
            set
            {
                if (value != _Range3)
                {
                    _Range3 = value;
                    OnPropertyChanged("Range3");
                }
            }
        }

        #endregion // Range3

        #region Form3

        string _Form3;
        [DBFieldString(DefaultValue = null)]
        public string Form3
        {
            get { return _Form3; }
            set
            {
                if (value != _Form3)
                {
                    _Form3 = value;
                    OnPropertyChanged("Form3");
                }
            }
        }

        #endregion // Form3

        #region Prog3

        string _Prog3;
        [DBFieldString(DefaultValue = null)]
        public string Prog3
        {
            get { return _Prog3; }
            set
            {
                if (value != _Prog3)
                {
                    _Prog3 = value;
                    OnPropertyChanged("Prog3");
                }
            }
        }

        #endregion // Prog3

        #region Absolute3

        string _Absolute3;
        [DBFieldString(DefaultValue = null)]
        public string Absolute3
        {
            get { return _Absolute3; }
            set
            {
                if (value != _Absolute3)
                {
                    _Absolute3 = value;
                    OnPropertyChanged("Absolute3");
                }
            }
        }

        #endregion // Absolute3

        #region NumberMeasurePoints

        /// <summary>
        /// Although named as a count, this is stored as a string, so "3" and "03" are different
        /// values, both raise the event, and no parsing or range check happens here.
        /// </summary>
        string _NumberMeasurePoints;
        [DBFieldString(DefaultValue = null)]
        public string NumberMeasurePoints
        {
            get { return _NumberMeasurePoints; }
            set
            {
                if (value != _NumberMeasurePoints)
                {
                    _NumberMeasurePoints = value;
                    OnPropertyChanged("NumberMeasurePoints");
                }
            }
        }

        #endregion // NumberMeasurePoints

        #region SpecialAdapter

        /// <summary>
        /// SpecialAdapter is free text with a null default, held and notified like the other string
        /// properties.
        /// </summary>
        string _SpecialAdapter;
        [DBFieldString(DefaultValue = null)]
        public string SpecialAdapter
        {
            get { return _SpecialAdapter; }
            set
            {
                if (value != _SpecialAdapter)
                {
                    _SpecialAdapter = value;
                    OnPropertyChanged("SpecialAdapter");
                }
            }
        }

        #endregion // SpecialAdapter

        #region Virtual

        /// <summary>
        /// The property name Virtual is legal because C# keywords are lowercase; the event name
        /// passed is "Virtual" with a capital V.
        /// </summary>
        bool _Virtual;
        [DBFieldBool]
        public bool Virtual
        {
            get { return _Virtual; }
            set
            {
                if (value != _Virtual)
                {
                    _Virtual = value;
                    OnPropertyChanged("Virtual");
                }
            }
        }

        #endregion // Virtual

        #region ToolInfoLink1

        /// <summary>
        /// ToolInfoLink1 to ToolInfoLink3 are separate from ToolInfoLink; setting any one of them
        /// leaves the others unchanged.
        /// </summary>
        string _ToolInfoLink1;
        [DBFieldString(DefaultValue = null)]
        public string ToolInfoLink1
        {
            get { return _ToolInfoLink1; }
            set
            {
                if (value != _ToolInfoLink1)
                {
                    _ToolInfoLink1 = value;
                    OnPropertyChanged("ToolInfoLink1");
                }
            }
        }

        #endregion // ToolInfoLink1

        #region ToolInfoLink2

        string _ToolInfoLink2;
        [DBFieldString(DefaultValue = null)]
        public string ToolInfoLink2
        {
            get { return _ToolInfoLink2; }
            set
            {
                if (value != _ToolInfoLink2)
                {
                    _ToolInfoLink2 = value;
                    OnPropertyChanged("ToolInfoLink2");
                }
            }
        }

        #endregion // ToolInfoLink2

        #region ToolInfoLink3

        string _ToolInfoLink3;
        [DBFieldString(DefaultValue = null)]
        public string ToolInfoLink3
        {
            get { return _ToolInfoLink3; }
            set
            {
                if (value != _ToolInfoLink3)
                {
                    _ToolInfoLink3 = value;
                    OnPropertyChanged("ToolInfoLink3");
                }
            }
        }

        #endregion // ToolInfoLink3

        #region GSign

        /// <summary>
        /// GSign follows the same nullable string pattern as MSign, but unlike MSign it has a
        /// backing field and raises a change event.
        /// </summary>
        string _GSign;
        [DBFieldString(DefaultValue = null)]
        public string GSign
        {
            get { return _GSign; }
            set
            {
                if (value != _GSign)
                {
                    _GSign = value;
                    OnPropertyChanged("GSign");
                }
            }
        }

        #endregion // GSign

        #endregion // Members

        #region Internal

        /// <summary>
        /// Finds the name-giving part at one end of this tool's part list and returns it loaded, or
        /// null. The ordering runs on ToolParts.Pos, and only the first row is read.
        /// </summary>
        public Part_allData GetPartNG(bool leftMost = false)
        {
            // The first row wins, so "ASC" gives the lowest Pos and "DESC" the highest: with
            // name-giving parts at Pos 1 and 3, leftMost true returns the part at 1 and the
            // default returns the part at 3.
            string toolOrder = leftMost ? "ASC" : "DESC";
            // The inner join drops ToolParts rows that have no matching Parts row; when several
            // rows share the same Pos, SQL leaves their order unspecified, so which one comes
            // first can vary. The using block disposes the table on every exit, including the
            // early null return.
            using (DataTable dt = WTDP.OpenDataTable(string.Format("SELECT ToolParts.PartId FROM ToolParts INNER JOIN Parts ON Parts.Id = ToolParts.PartId WHERE ToolNr = {0} AND Parts.NameGiving <> 0 ORDER BY ToolParts.Pos {1}", Nr, toolOrder)))
            {
                // This also yields zero rows when the tool does have parts but none of them has a
                // nonzero NameGiving, so null does not prove the tool has no parts.
                if (dt.Rows.Count == 0 /* no parts associated to tool */)
                    return null;
                // Get first part
                Part_allData resultPart = new Part_allData(WTDP, WTDataProvider.GetFieldValue<int>(dt.Rows[0], "PartId"));
                // The query returns only PartId, so the new Part_allData starts from that id and
                // this tool's provider, and FillData(false) is called on it before it is handed
                // back.
                resultPart.FillData(false);
                // The DataTable is disposed only after this return value has been evaluated; the
                // caller receives the part object, not the table.
                return resultPart;
            }
        }

        /// <summary>
        /// Returns the cutter part with the highest Pos for this tool, or null. Unlike GetPartNG,
        /// the order is fixed at DESC and cannot be reversed: with cutter parts at Pos 2 and 4, the
        /// part at 4 comes back.
        /// </summary>
        public Part_allData GetPartCut()
        {
            // Filters on Parts.Cutter instead of NameGiving but otherwise mirrors GetPartNG,
            // including the inner join and the unspecified order when Pos values tie.
            using (DataTable dt = WTDP.OpenDataTable(string.Format("SELECT ToolParts.PartId FROM ToolParts INNER JOIN Parts ON Parts.Id = ToolParts.PartId WHERE ToolNr = {0} AND Parts.Cutter <> 0 ORDER BY ToolParts.Pos DESC", Nr)))
            {
                // As in GetPartNG, null comes back both when the tool has no parts and when none
                // of its parts has a nonzero Cutter.
                if (dt.Rows.Count == 0 /* no parts associated to tool */)
                    return null;
                // Get first part
                Part_allData resultPart = new Part_allData(WTDP, WTDataProvider.GetFieldValue<int>(dt.Rows[0], "PartId"));
                // The part is built from the read PartId with this tool's WTDP and has
                // FillData(false) called on it, just as in GetPartNG.
                resultPart.FillData(false);
                // Returning from inside the using block disposes the table after the part has been
                // created and filled.
                return resultPart;
            }
        }

        #endregion // Internal
    }
}
