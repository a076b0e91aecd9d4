/*
 * Holds the state behind an account statement view. It has a transaction row type and a model
 * carrying the selectable accounts, the chosen account, the transaction rows and three filter
 * options. SelectedAccount, SelectAll, SelectFilter and OnlyActive go through BaseModel's
 * SetField. The two collections are created empty in the constructor and exposed through plain
 * setters, so assigning a new collection bypasses SetField.
 */
using System;
using System.Collections.ObjectModel;

namespace GalviDex.Models
{
    public class AccountStatementItemModel
    {
        public int ActionsNo { get; set; }
        /// <summary>
        /// Amount and ItemNo are stored as text, so any arithmetic or sorting by value needs
        /// parsing first.
        /// </summary>
        public string Amount { get; set; }
        public string ItemNo { get; set; }
        public string Description { get; set; }
        public string From { get; set; }
        public string To { get; set; }
        public string Subject { get; set; }
        public DateTime Date { get; set; }
    }

    public class AccountStatementModel : BaseModel
    {
        public AccountStatementModel()
        {
            Accounts = new ObservableCollection<SelectListItem>();
            Transactions = new ObservableCollection<AccountStatementItemModel>();
        }

        /// <summary>
        /// SelectedAccount holds a plain int with a default of 0. This model does not itself tie it
        /// to any entry in Accounts.
        /// </summary>
        private int _selectedAccount;
        public int SelectedAccount
        {
            get => _selectedAccount;
            set => SetField(ref _selectedAccount, value);
        }

        public ObservableCollection<SelectListItem> Accounts { get; set; }

        public ObservableCollection<AccountStatementItemModel> Transactions { get; set; }

        private bool _selectAll;
        public bool SelectAll
        {
            get => _selectAll;
            set => SetField(ref _selectAll, value);
        }

        private string _selectFilter;
        public string SelectFilter
        {
            get => _selectFilter;
            set => SetField(ref _selectFilter, value);
        }

        private bool _onlyActive;
        public bool OnlyActive
        {
            get => _onlyActive;
            set => SetField(ref _onlyActive, value);
        }
    }
}
