using System;
using System.Data.Common;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// Database entity that encapsulates a row of the table "" where each column in the table maps to a field
    /// or property on this class. A row in the table represents an instance of this class.
    /// 
    /// NOTE: This class should contain the fields/properties required to interact with the database, other classes 
    /// would extend this class rather than this class having unrequired extended fields or unneccesary validation etc.
    /// </summary>
    [DBTable("","ID", KeyName = "")]
    public abstract class Cutter : WTReadOnlyEntity
    {
        #region fields, properties and non-db business logic

        [DBFieldBool]
        public virtual Boolean NonMetric { get; set; }

        [DBFieldFloat]
        public float DMC { get; set; }

        [DBFieldShort]
        public Int16 Teeth { get; set; }

        [DBFieldFloat]
        public float CWidth { get; set; }

        [DBFieldShort]
        public Int16 MaskNr { get; set; }

        [DBFieldFloat]
        public float ZMin { get; set; }

        public float ap;
        public float ae;
        public float fz;

        #region Factory and Constructor

        /// <summary>
        ///  default constructor to allow the new opretator to work
        /// </summary>
        public Cutter()
            : base()
        { }

        /// <summary>
        /// parameterized constructor
        /// </summary>
        /// <param name="_wtdp"></param>
        /// <param name="_activeNr"></param>
        public Cutter(WTDataProvider _wtdp, long _activeNr) :
            base(_wtdp, _activeNr) { }
        #endregion
        #endregion fields, properties and non-db business logic

        #region misc methods
        /// <summary>
        /// Override the ToString method to help with debugging
        /// </summary>
        /// <returns>calss name, field values</returns>
        public override string ToString()
        {
            return string.Format("{0}, Metric={1}, DMC={2}, Teeth={3}, CWidth={4}, MaskNr={5}," +
                " ZMin={6}",
                base.ToString(), !NonMetric, DMC, Teeth, CWidth, MaskNr, ZMin);
        }

        #endregion misc methods
        public void CalcNonDBProps()
        {
            switch (MaskNr)
            {
                case 1:
                case 2:
                case 3:
                case 4:
                    ae = DMC;
                    break;
                case 5:
                case 6:
                    Teeth = 1;
                    ae = DMC / 2f;
                    break;
                case 7:
                    Teeth = 1;
                    if (ZMin == 0)
                    {
                        fz = NonMetric ? 0 : CWidth;
                    }
                    else
                    {
                        fz = NonMetric ? (1f / ZMin) : CWidth;
                    }
                    break;
                case 8:
                case 9:
                case 10:
                case 11:
                case 12:
                case 13:
                    break;
                case 14:
                    ap = CWidth;
                    break;
                default:
                    break;
            }
        }
    }
}
