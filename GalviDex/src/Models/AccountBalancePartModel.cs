/*
 * Holds the state behind an account balance view. A row type carries an account number, caption
 * and balance. The part model keeps a list of these rows plus a list of message strings. Only
 * FilterText and InitialPartId go through BaseModel's SetField; the other properties are plain
 * auto-properties.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GalviDex.Models
{
    public class AccountBalancePartItemModel
    {
        public long AccountNo { get; set; }

        public string AccountCaption { get; set; }

        public int AccountBalance { get; set; }
    }

    public class AccountBalancePartModel : BaseModel
    {
        /// <summary>
        /// Both collections start empty here, so callers can add rows or messages without a null
        /// check.
        /// </summary>
        public AccountBalancePartModel()
        {
            TableItems = new ObservableCollection<AccountBalancePartItemModel>();
            ExMessages = new List<string>();
        }

        public int UNr { get; set; } = 0;

        public int? UClass { get; set; } = null;

        private string _filterText;
        public string FilterText
        {
            get => _filterText;
            set => SetField(ref _filterText, value);
        }

        private System.Nullable<int> _initialPartId;
        public System.Nullable<int> InitialPartId
        {
            get => _initialPartId;
            set => SetField(ref _initialPartId, value);
        }

      

        public ObservableCollection<AccountBalancePartItemModel> TableItems { get; set; }

        public List<string> ExMessages { get; set; }

    }
}
