/*
 * Groups a list of ExpertItemModel entries under one entity name, with a visibility flag for the
 * group.
 */
using System.Collections.ObjectModel;

namespace GalviDex.Models
{
    public class ExpertSelectModel : BaseModel
    {
        private ObservableCollection<ExpertItemModel> _expertItems;
        private string _toolOrPartEntityName;
        private bool _isVisible;

        public ExpertSelectModel(string entityName)
        {
            // Assigned to the field, not the property, so no change is raised, and the list is
            // never null after construction. Items added later are reported by the collection's
            // own events; only replacing the whole list raises ExpertItems.
            _expertItems = new ObservableCollection<ExpertItemModel>();
            ToolOrPartEntityName = entityName;
        }
        public ObservableCollection<ExpertItemModel> ExpertItems { get => _expertItems; set => SetField(ref _expertItems, value, nameof(ExpertItems)); }
        public string ToolOrPartEntityName { get => _toolOrPartEntityName; set => SetField(ref _toolOrPartEntityName, value, nameof(ToolOrPartEntityName)); }
        public bool IsVisible { get => _isVisible; set => SetField(ref _isVisible, value, nameof(IsVisible)); }
    }
}
