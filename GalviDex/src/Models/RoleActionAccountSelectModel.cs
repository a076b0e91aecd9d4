/*
 * Holds the state of a selection list of actions: a filter text, the selected number, error codes
 * and the listed items, where each item adds a color value and an action type number.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GalviDex.Models
{
    public class RoleActionAccountSelectModel : BaseModel
    {
        /// <summary>
        /// Public field behind SelectedRoleActionAccountNr; writing it directly skips the change
        /// that the property raises.
        /// </summary>
        public int? _selectedRoleActionAccountNr;
        private string _txtFilter;

        public RoleActionAccountSelectModel()
        {
            ErrorCodes = new List<int>();
            TableItems = new ObservableCollection<ActionSelectListItem>();
        }

        public int? SelectedRoleActionAccountNr { get => _selectedRoleActionAccountNr; set => SetField(ref _selectedRoleActionAccountNr, value, nameof(SelectedRoleActionAccountNr)); }
        public string TxtFilter { get => _txtFilter; set => SetField(ref _txtFilter, value, nameof(TxtFilter)); }

        public List<int> ErrorCodes { get; set; }
        public ObservableCollection<ActionSelectListItem> TableItems { get; set; }
        /// <summary>
        /// The constructor does not set it, so it stays null until a caller assigns it.
        /// </summary>
        public int[] CurrentActionTypes { get;set;}
    }

    public class ActionSelectListItem : SelectListItem
    {
        public int OleCaptionColor { get; set; }
        public int ActionTypeNr { get; set; }
    }

}
