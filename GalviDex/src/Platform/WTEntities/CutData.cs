using System;
using System.Data;
using System.Data.Common;
using GalviDex.Base;
using GalviDex.Base.Collections;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// DataBound class built upon CutData table.
    /// </summary>
    [DBTable("CutData", KeyName = "Nr")]
    [ChildRelation("CustomData", "CutDataNr", DeleteChild = true)]
    public class CutData : WTEntity
    {
        #region Consts

        public const string S_DataMemberName = "SAsSingle";

        #endregion

        #region Log

        private static readonly Logger log =
            LogManager.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region Field support

        private float _Vc;
        private float _ap;
        private float _ae;
        private float _DM;
        private float _fz;
        private TimeSpan _Time;
        private float _P;
        private float _L;
        private float _tc;
        private int _Teeth;
        private float _F;
        private int _S;
        private bool _Metric;
        private string _Rem;
        public int MaskNr;
        private long _MatClassNr;
        private Material _Material;
        private MatClass _MatClass;
        private int  _CoolentType;
        private CoolentType _CoolentTypeInstance;
        private int? _ToolNr;
        private int? _PartId;
        private int _TypeOfCut;
        private TypeOfCut _TypeOfCutInstance;

        #endregion

        #region DB fields

        /// <summary>
        /// [m/min for metric || ft/min for inch]
        /// </summary>
        [DBFieldFloat]
        public float Vc
        {
            get { return _Vc; }

            set
            {
                if (_Vc != value)
                {
                    _Vc = value;
                    OnPropertyChanged("Vc");
                }
            }
        }


        /// <summary>
        /// Axial depth of cut [mm for metric ||  inch for inch] //from MT
        /// </summary>
        [DBFieldFloat]
        public float ap
        {
            get { return _ap; }

            set
            {
                if (_ap != value)
                {
                    _ap = value;
                    OnPropertyChanged("ap");
                }
            }
        }


        /// <summary>
        /// Radial Depth of cut [mm for metric ||  inch for inch] //from MT
        /// </summary>
        [DBFieldFloat]
        public float ae
        {
            get { return _ae; }

            set
            {
                if (_ae != value)
                {
                    _ae = value;
                    OnPropertyChanged("ae");
                }
            }
        }

        #region DM
        [DBFieldFloat]
        public float DM
        {
            get { return _DM; }

            set
            {
                if (_DM != value)
                {
                    _DM = value;
                    OnPropertyChanged("DM");
                }
            }
        }
        #endregion

        /// <summary>
        /// Feed per tooth [mm/Tooth for metric || in/Tooth for inch]
        /// </summary>
        [DBFieldFloat]
        public float fz
        {
            get { return _fz; }

            set
            {
                if (_fz != value)
                {
                    _fz = value;
                    OnPropertyChanged("fz");
                }
            }
        }


        public float Threads
        {
            get
            {
                if (!(fz > 0)) return 0;

                return 1.0f / fz;
            }

        }

        /// <summary>
        /// Time = tc - time for one cut in seconds
        /// </summary>
        [DBFieldTimeSpan(DBFieldName = "[Time]", DefaultValue = null)] //Time is keyword in MS Access
        public TimeSpan Time
        {
            get { return _Time; }

            set { this.SetField(ref _Time, value); }
        }

        public string TimeString
        {
            get { return Time.ToDisplayString("s"); }
            set
            {
                TimeSpan time;
                if (WTTimeSpanFormatter.TryParse(value, "s", out time))
                {
                    Time = time;
                }
            }
        }

        /// <summary>
        /// Cutting Power [n.a.]
        /// </summary>
        [DBFieldFloat]
        public float P
        {
            get { return _P; }

            set
            {
                if (_P != value)
                {
                    _P = value;
                    OnPropertyChanged("P");
                }
            }
        }


        #region L950

        [DBFieldFloat]
        public float L
        {
            get { return _L; }

            set
            {
                if (_L != value)
                {
                    _L = value;
                    OnPropertyChanged("L");
                }
            }
        }

        #endregion


        /// <summary>
        /// Cut Time per part => calculated from L and F
        /// </summary>
        [DBFieldFloat]
        public float tc
        {
            get { return _tc; }

            set
            {
                if (_tc != value)
                {
                    _tc = value;
                    OnPropertyChanged("tc");
                }
            }
        }


        /// <summary>
        /// Teeth
        /// </summary>
        [DBFieldInt]
        public int Teeth
        {
            get { return _Teeth; }
            set
            {
                _Teeth = value;
                if (value <= 0) _Teeth = 1;
                if (MaskNr == 5 || MaskNr == 6 || MaskNr == 7) _Teeth = 1; //fix for CAM-1174
            }
        }


        /// <summary>
        /// Feed of Machine table [mm/min for metric || in/min for inch]
        /// </summary>
        [DBFieldFloat]
        public float F
        {
            get { return _F; }

            set
            {
                if (_F != value)
                {
                    _F = value;
                    OnPropertyChanged("F");
                }
            }
        }


        /// <summary>
        /// Revolutions per minute => calculated from Vc AND DM
        /// </summary>
        [DBFieldInt]
        public int S
        {
            get { return _S; }

            set
            {
                if (_S != value)
                {
                    _S = value;
                    OnPropertyChanged("S");
                }
            }
        }


        public float SAsSingle
        {
            get { return S; }
            set { S = Convert.ToInt32(value); }
        }


        public static bool GetFS(int toolNr, int? materialNr, ref float feed, ref int speed)
        {
            using (WTDataSet wtds = WTDataProvider.GetDefaultInstance().OpenDataset(
                                  String.Format("SELECT TOP 1 F AS Feed, S AS Speed FROM CutData WHERE ToolNr = {0}", toolNr) +
                                  (materialNr.HasValue ?
                                    String.Format(" AND MaterialNr={0}", materialNr.Value)
                                    : "")))
            {
                bool notEmpty = !wtds.IsEmpty();
                if (notEmpty)
                {
                    feed = wtds.GetFieldValue<float>("Feed");
                    speed = wtds.GetFieldValue<int>("Speed");
                }
                return notEmpty;
            }
        }

        /// <summary>
        /// if true => unit is Inch, else metric
        /// </summary>
        [DBFieldBool]
        public bool Metric
        {
            get { return _Metric; }

            set
            {
                if (_Metric != value)
                {
                    log.Debug("Changing Metric value and recalculating all CutData accordingly");
                    _Metric = value;
                    CalcInchMetricValues();
                }
            }
        }


        [DBFieldString]
        public string Rem
        {
            get { return _Rem; }

            set
            {
                if (_Rem != value)
                {
                    _Rem = value;
                    OnPropertyChanged("Rem");
                }
            }
        }


        public string DMC
        {
            get { return MatClass == null ? "" : MatClass.DMC; }
            set
            {
                if (MatClass != null)
                    MatClass.DMC = value;
            }
        }

        public string MatNorm1Name
        {
            get
            {
                if (!String.IsNullOrEmpty(AppUserSettings.GetInstance().MaterialField1))
                    return AppUserSettings.GetInstance().MaterialField1;

                return "StNr";      // default name
            }
        }

        public string MatNorm1
        {
            get { return Material?.GetFieldOrPropertyValueByName(MatNorm1Name)?.ToString() ?? ""; }
            set
            {
                if (Material != null)
                    Material.SetFieldOrPropertyValueByName(MatNorm1Name, value);
            }
        }


        // Obsolete property - do not use!
        public string StNr
        {
            get { return Material == null ? "" : Material.StNr; }
            set
            {
                if (Material != null)
                    Material.StNr = value;
            }
        }

        /// <summary>
        /// Material settings list
        /// </summary>
        [DBFieldInt(DefaultValue = null)]
        public int? MaterialNr { get; set; }

        /// <summary>
        /// Related Materials instance.
        /// Related Materials is created (probably) as foreign items list (class CutData to class Materials). In actual implementation this means getting primary key value (MaterialNr) and creating new instance from that value.
        /// API interface automatically fills Material properties from database and provides instance reference for further manipulation on specific Material item with properties collection.
        /// </summary>
        public Material Material
        {
            get
            {
                if (MaterialNr == null)
                {
                    _Material = null;
                }
                else
                {
                    if (_Material == null || Convert.ToInt64(MaterialNr) != _Material.Nr)
                    {
                        _Material = new Material(WTDP, Convert.ToInt64(MaterialNr));
                        _Material.FillData(false);
                    }
                }
                return _Material;
            }
        }

        /// <summary>
        /// MatClasses settings list
        /// </summary>
        [DBFieldLong]
        public long MatClassNr
        {
            get { return _MatClassNr; }

            set
            {
                if (_MatClassNr != value)
                {
                    _MatClassNr = value;
                    OnPropertyChanged("MatClassNr");
                }
            }
        }

        /// <summary>
        /// Related MatClasses instance.
        /// Related MatClasses is created (probably) as foreign items list (class CutData to class MatClasses). In actual implementation this means getting primary key value (MatClassNr) and creating new instance from that value.
        /// API interface automatically fills MatClass properties from database and provides instance reference for further manipulation on specific MatClass item with properties collection.
        /// </summary>
        public MatClass MatClass
        {
            get
            {
                if (MatClassNr == 0) 
                {
                    _MatClass = null;
                }
                else if (_MatClass == null || MatClassNr != _MatClass.Nr)
                {
                    _MatClass = new MatClass(WTDP, MatClassNr);
                    _MatClass.FillData(false);
                }
                return _MatClass;
            }
        }

        public string MatDescription { get { return MatClass == null ? (Material == null ? "" : Material.Description) : MatClass.Description; } }
        public string MatQuality { get { return MatClass == null ? (Material == null ? "" : Material.Quality) : MatClass.Quality; } }

        /// <summary>
        /// CoolentTypes settings list
        /// </summary>
        [DBFieldInt]
        public int CoolentType
        {
            get { return _CoolentType; }

            set
            {
                if (_CoolentType != value)
                {
                    _CoolentType = value;
                    OnPropertyChanged("CoolentType");
                }
            }
        }


        /// <summary>
        /// Related CoolentTypes instance.
        /// Related CoolentTypes is created (probably) as foreign items list (class CutData to class CoolentTypes). 
        /// In actual implementation this means getting primary key value (CoolentType) and creating new instance from that value.
        /// API interface automatically fills CoolentType properties from database and provides instance reference
        /// for further manipulation on specific CoolentType item with properties collection.
        /// </summary>
        protected CoolentType CoolentTypeInstance {
            get
            {
                if (this.CoolentType == 0)
                {
                    _CoolentTypeInstance = null;
                }
                else if (_CoolentTypeInstance == null || this.CoolentType != _CoolentTypeInstance.Nr)
                {
                    _CoolentTypeInstance = new CoolentType(WTDP, this.CoolentType);
                    _CoolentTypeInstance.FillData(false);
                }
                return _CoolentTypeInstance;
            }
        }

        public string CoolentTypeName
        {
            get
            {
                if (CoolentTypeInstance != null)
                    return CoolentTypeInstance.CoolentName;
                return "-";
            }
        }
        /// <summary>
        /// Tools settings list
        /// </summary>
        [DBFieldInt(DefaultValue = null)]
        public int? ToolNr
        {
            get { return _ToolNr; }

            set { _ToolNr = value == 0 ? null : value; }
        }

        /// <summary>
        /// Part the cut data belongs to.
        /// </summary>
        [DBFieldInt(DefaultValue = null)]
        public int? PartId
        {
            get { return _PartId; }

            set { _PartId = value == 0 ? null : value; }
        }

        [DBFieldInt]
        public int TypeOfCut
        {
            get { return _TypeOfCut; }
            set { this.SetField(ref _TypeOfCut, value); }
        }

        private TypeOfCut TypeOfCutInstance
        {
            get { return GetReferencedEntity(this.TypeOfCut, ref _TypeOfCutInstance); }
        }

        public string TypeOfCutName { get {return TypeOfCutInstance?.Name ?? ""; }}
       
        #endregion

        #region Constructors
        
        /// <summary>
        /// For generic purposes
        /// </summary>
        public CutData()
            : base()
        {
        }

        protected CutData(WTDataProvider wtdp = null, long nr = 0)
            : base(wtdp, nr)
        {
        }
        #endregion Constructors
        #region Overrides

        public override string ToString()
        {
            //Columns may not be FULLY set at this moment
            return String.Format("{0} instance: Nr={1}, Rem={2}, Teeth={3}, Metric={4}, MaterialNr={5}, MatClassNr={6}, ToolNr={7}, PartID={8}, CoolentTypeName='{9}', TypeOfCut({10})='{11}'",
                                 GetType().Name,
                                 Nr,
                                 Rem,
                                 Teeth,
                                 Metric,
                                 MaterialNr,
                                 MatClassNr,
                                 ToolNr,
                                 PartId,
                                 CoolentTypeName, this.TypeOfCut, TypeOfCutName);
        }


        public override void FillDataFromSource(DataRow dr)
        {
            Metric          = WTDataProvider.GetFieldValue<bool>(dr, "Metric");
            Vc              = WTDataProvider.GetFieldValue<float>(dr, "Vc");
            ap              = WTDataProvider.GetFieldValue<float>(dr, "ap");
            ae              = WTDataProvider.GetFieldValue<float>(dr, "ae");
            Teeth           = WTDataProvider.GetFieldValue<int>(dr, "Teeth");
            DM              = WTDataProvider.GetFieldValue<float>(dr, "DM");
            fz              = WTDataProvider.GetFieldValue<float>(dr, "fz");
            Time            = DBFieldTimeSpan.GetFromDBValue(WTDataProvider.GetFieldValue(dr, "Time"));
            P               = WTDataProvider.GetFieldValue<float>(dr, "P");
            S               = WTDataProvider.GetFieldValue<int>(dr, "S");
            F               = WTDataProvider.GetFieldValue<float>(dr, "F");
            L               = WTDataProvider.GetFieldValue<float>(dr, "L");
            tc              = WTDataProvider.GetFieldValue<float>(dr, "tc");
            Rem             = WTDataProvider.GetFieldValue<string>(dr, "Rem");
            MaterialNr      = WTDataProvider.GetFieldValue<int?>(dr, "MaterialNr");
            MatClassNr      = WTDataProvider.GetFieldValue<long>(dr, "MatClassNr");
            PartId          = WTDataProvider.GetFieldValue<int>(dr, "PartId");
            ToolNr          = WTDataProvider.GetFieldValue<int>(dr, "ToolNr");
            CoolentType     = WTDataProvider.GetFieldValue<int>(dr, "CoolentType");
            TypeOfCut       = WTDataProvider.GetFieldValue<int>(dr, "TypeOfCut");
        }



    #endregion

        #region Others

        public void Calc(string fieldName)
        {
            try
            {
                log.Info(String.Format("Changed: {0}", fieldName));
                switch (fieldName)
                {
                    case "DM": //recalculte S
                        Calc_S();
                        Calc_F();
                        break;
                    case "Teeth":
                        Calc_F();
                        break;
                    case "Vc": // recalculate S
                        Calc_S(); 
                        Calc_F(); //R 2248 add formula for F when "Vc" changed
                        break;
                    case "fz": //recalculate F
                        Calc_F();
                        break;
                    case S_DataMemberName: // Vc calculated from S //S840
                        Calc_Vc();
                        Calc_F();
                        break;
                    case "F": //calkulte fz
                        Calc_fz();
                        break;
                    case "L":
                        break;
                }
                FixFloatNaNs();
                FixFloatInfinities();


            }
            catch (Exception e)
            {
                throw new CalculationException("Calculation failed.\n" + e.Message, e);
            }
        }




        private void Calc_tc()
        {
            log.Info("        ...calculating tc");
            tc = L * 60 / F;
        }

        public void Set_DM_Z(float dmc, int z)
        {
            DM = dmc;
            Teeth = z;

            try
            {
                Calc_S();
                Calc_F();
            }
            catch (Exception)
            {
            }

        }

        private void Calc_S()
        {
            log.Info("        ...calculating S");
            S = Convert.ToInt32(Vc * RotationCoeff / (System.Math.PI * DM));
        }

        private void Calc_F()
        {
            log.Info("        ...calculating F");
            F = fz * Teeth * S;
        }

        private void Calc_Vc()
        {
            log.Info("        ...calculating Vc");
            Vc = Convert.ToSingle(System.Math.PI * DM * S / RotationCoeff);
        }

        private void Calc_fz()
        {
            log.Info("        ...calculating fz");
            fz = F / (Teeth * S);
        }

        public bool IsMetric
        {
            get { return !Metric; }
            set { Metric = !value; }
        }

        /// <summary>
        /// Performs cutting data conversion from Metric to imperial (Inch)
        /// </summary>
        private void CalcInchMetricValues()
        {
            try
            {
                //geometric parameters
                if (IsMetric)
                {
                    ap *= 25.4F; //M
                    ae *= 25.4F; //M
                    DM *= 25.4F; //M
                    F *= 25.4F; //M
                    fz *= 25.4F; //M
                    Vc /= 3.28084F; //M
                    L *= 25.4F; //M
                }
                else
                {
                    ap /= 25.4F; //M
                    ae /= 25.4F; //M
                    DM /= 25.4F; //M
                    F /= 25.4F; //M
                    fz /= 25.4F; //M
                    Vc *= 3.28084F; //M
                    L /= 25.4F; //M
                }
            }
            catch (Exception ex)
            {
                log.Error("An error while applying Metric/Inch mode has occured", ex);
                throw new CalculationException("An error while applying Metric/Inch mode has occured", ex);
            }
        }

        private int RotationCoeff
        {
            get { return IsMetric ? 1000 : 12; }
        }

        #endregion

        /// <summary>
        /// Store in the static class defined for this entity the active value of the NrAsInt property of this instance,
        /// to allow this instance to be the default instance used by new parts
        /// </summary>
        public virtual void StoreActiveCutDataNrPT()
        {
            ActiveEntity<ToolCutData>.KeyValue = NrAsInt;
        }

        /// <summary>
        /// Takes new Vc,DM, ap,ae etc from Cutter and sets in CutData
        /// </summary>
        /// <param name="cutter"></param>
        public void FillFromCutter(Cutter cutter)
        {
            Metric = cutter.NonMetric;
            DM = cutter.DMC;
            Teeth = cutter.Teeth;
            ap = cutter.ap;
            ae = cutter.ae;
            fz = cutter.fz;
        }
    }

    public class CalculationException : Exception
    {
        public CalculationException() : base("Calculation failed") { }

        public CalculationException(string message) : base(message) { }

        public CalculationException(string message, Exception innerException) : base(message, innerException) { }
    }
}
