/*
 * Presents a Part record as a Cutter bound to the Parts table, keyed by ID, with child CustomData
 * rows linked by PartId that are deleted along with it.
 */
using System;
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    [ChildRelation("CustomData", "PartId", false, DeleteChild = true)]
    [DBTable("Parts", "ID", KeyName = "ID")]
    public class PartCutter : Cutter
    {
        /// <summary>
        /// Overridden only to attach a DBField attribute with Copyable = false; get and set pass
        /// straight to the base.
        /// </summary>
        [DBFieldLong(Copyable = false)] public override long Nr { get => base.Nr; set => base.Nr = value; }

        [DBFieldInt(Copyable = false)] public int ID { get; set; } 

        public PartCutter() { }

        /// <summary>
        /// The base receives 0 as its number, and the supplied long becomes ID. Convert.ToInt32
        /// throws OverflowException above int.MaxValue.
        /// </summary>
        public PartCutter(WTDataProvider _wtdp = null, long _activeID = 0) : base(_wtdp, 0) { ID = Convert.ToInt32(_activeID); }

        public void FillFromPart(Part part)
        {
            // Copies the cutter geometry only when the part is flagged as a cutter. Otherwise this
            // object keeps its current values.
            if (part.Cutter)
            {
                NonMetric = part.NonMetric;
                CWidth = part.CWidth;
                DMC = part.DMC;
                Teeth = part.Teeth;
                //Analog zu Cutters:
                MaskNr = part.MaskNr;
                ZMin = part.ZMin;
            }
        }

        public override string ToString()
        {
            return String.Format("{0}, ID={1}", base.ToString(), ID);
        }
    }
}
