/*
 * Describes one selectable entry with a number, a file path, its bitmap, an entity name and a
 * visibility flag, each raising a change when set.
 */
using System.Drawing;

namespace GalviDex.Models
{
    public class ExpertItemModel : BaseModel
    {
        private int _nr;
        private string _fullFilePath;
        private Bitmap _bitmap;
        private string _toolOrPartEntityName;
        private bool _isVisible;

        public int Nr { get => _nr; set => SetField(ref _nr, value, nameof(Nr)); }
        public string FullFilePath { get => _fullFilePath; set => SetField(ref _fullFilePath, value, nameof(FullFilePath)); }
        /// <summary>
        /// Replacing the bitmap only swaps the reference; this class never disposes the previous
        /// one.
        /// </summary>
        public Bitmap Bitmap { get => _bitmap; set => SetField(ref _bitmap, value, nameof(Bitmap)); }

        public string ToolOrPartEntityName { get => _toolOrPartEntityName; set => SetField(ref _toolOrPartEntityName, value, nameof(ToolOrPartEntityName)); }
        public bool IsVisible { get => _isVisible; set => SetField(ref _isVisible, value, nameof(IsVisible)); }

        /// <summary>
        /// Sets the values through the properties, so the notifications fire, but no handler can be
        /// attached yet while the object is being built.
        /// </summary>
        public ExpertItemModel(int activeNr, string entityName)
        {
            Nr = activeNr;
            ToolOrPartEntityName = entityName;
        }

    }
}
