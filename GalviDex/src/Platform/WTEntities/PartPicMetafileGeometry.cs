/*
 * Adapts a PartPic to IMetafileGeometry by reading and writing its reference point and size
 * directly, with no state of its own. The metafile's X axis maps to the picture's Z fields and its
 * Y axis to the X fields. The derived class redirects all four values to the picture's second set
 * of reference and size fields.
 */
using GalviDex.Base;

namespace GalviDex.Platform.WTEntities
{
    public class PartPicMetafileGeometry : IMetafileGeometry
    {
        /// <summary>
        /// Every property reads or writes this object directly, so changes made through the
        /// geometry show up on the PartPic at once.
        /// </summary>
        protected PartPic ParentPartPic;

        public PartPicMetafileGeometry(PartPic parentPartPic)
        {
            ParentPartPic = parentPartPic;
        }
        
        public virtual float OriginX { get => ParentPartPic.Ref1Z; set => ParentPartPic.Ref1Z = value; } // Swap required!
        public virtual float OriginY { get => ParentPartPic.Ref1X; set => ParentPartPic.Ref1X = value; } // Swap required!
        public virtual float Width   { get => ParentPartPic.Size1Z; set => ParentPartPic.Size1Z = value; } // Swap required!
        public virtual float Height  { get => ParentPartPic.Size1X; set => ParentPartPic.Size1X = value; } // Swap required!
    }

    /// <summary>
    /// Overrides all four members, so an instance never touches the Ref1 or Size1 fields.
    /// </summary>
    public class PartPicMetafileGeometry2 : PartPicMetafileGeometry
    {
        public PartPicMetafileGeometry2(PartPic parentPartPic) : base(parentPartPic)
        {
        }

        public override float OriginX { get => ParentPartPic.Ref2Z; set => ParentPartPic.Ref2Z = value; } // Swap required!
        public override float OriginY { get => ParentPartPic.Ref2X; set => ParentPartPic.Ref2X = value; } // Swap required!
        public override float Width   { get => ParentPartPic.Size2Z; set => ParentPartPic.Size2Z = value; } // Swap required!
        public override float Height  { get => ParentPartPic.Size2X; set => ParentPartPic.Size2X = value; } // Swap required!
    }
}
