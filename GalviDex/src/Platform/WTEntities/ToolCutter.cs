using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    /// <summary>
    /// The cutter of a tool assembly, read from its row in Tools (Tool.TPCutter); sibling of PartCutter.
    /// </summary>
    [DBTable("Tools", "ID", KeyName = "Nr")]
    public class ToolCutter : Cutter
    {
        [DBFieldLong(Copyable = false)] public override long Nr { get => base.Nr; set => base.Nr = value; }

        /// <summary>Stored inverted in Tools, as Tool.NonMetric reads it.</summary>
        [DBFieldBool]
        public override bool NonMetric
        {
            get { return !base.NonMetric; }
            set { base.NonMetric = !value; }
        }

        /// <summary>Tools has no ZMin column: not mapped here, it stays 0 unless set.</summary>
        public new float ZMin { get => base.ZMin; set => base.ZMin = value; }

        public ToolCutter() { }

        public ToolCutter(WTDataProvider _wtdp = null, long _activeNr = 0) : base(_wtdp, _activeNr) { }
    }
}
