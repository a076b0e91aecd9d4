/*
 * A plain text and integer Id pair. Unlike the other models it does not derive from BaseModel, so
 * writes to it do not pass through SetField.
 */
namespace GalviDex.Models {
    public class SelectListItem {
        public string Text { get; set; }
        public int Id { get; set; }
    }
}
