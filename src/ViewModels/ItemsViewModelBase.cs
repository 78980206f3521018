using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using ArtGalleryCRM.Forms.Models;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.ViewModels
{
    /// <summary>A list of one kind of the store's items, loaded each time its page appears: "sync" reloads it,
    /// "add" opens the page for a new item, a tapped item opens its page, and SearchText shows only the items
    /// that match it.</summary>
    public abstract class ItemsViewModelBase<T> : PageViewModelBase where T : ModelBase, new()
    {
        List<T> allItems = new List<T>();

        protected ItemsViewModelBase(string title)
        {
            Title = title;
            ToolbarCommand = new Command<string>(OnToolbarCommand);
            ItemTapCommand = new Command<T>(item => Navigation.PushAsync(CreateDetailPage(item)));
        }

        protected ObservableCollection<T> Items { get; } = new ObservableCollection<T>();

        public ICommand ToolbarCommand { get; }

        public ICommand ItemTapCommand { get; }

        public string SearchText
        {
            get => Get<string>();
            set
            {
                Set(value);
                ShowMatchingItems();
            }
        }

        public override void OnAppearing() => LoadItems();

        protected abstract Page CreateDetailPage(T item);

        protected abstract Page CreateEditPage();

        /// <summary>Whether an item holds the search text; every item does unless a list searches.</summary>
        protected virtual bool Matches(T item, string searchText) => true;

        protected virtual void OnItemsLoaded()
        {
        }

        void OnToolbarCommand(string command)
        {
            if (command == "sync")
                LoadItems();
            else if (command == "add")
                Navigation.PushAsync(CreateEditPage());
        }

        void LoadItems()
        {
            IsBusyMessage = $"Loading {Title.ToLowerInvariant()}...";
            IsBusy = true;
            allItems = App.DataStore.GetAll<T>();
            ShowMatchingItems();
            OnItemsLoaded();
            IsBusy = false;
        }

        void ShowMatchingItems()
        {
            Items.Clear();
            foreach (var item in allItems.Where(i => string.IsNullOrEmpty(SearchText) || Matches(i, SearchText)))
                Items.Add(item);
        }
    }
}
