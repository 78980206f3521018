// Stand-in for Telerik UI for Xamarin's RadListView, which NuGet does not serve: a Xamarin.Forms view
// that shows its items through ItemTemplate, grouped by its GroupDescriptors under GroupHeaderTemplate
// headers, and runs its ItemTap and PullToRefreshRequested commands.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Telerik.XamarinForms.Common.Data;
using Telerik.XamarinForms.DataControls.ListView;
using Telerik.XamarinForms.DataControls.ListView.Commands;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataControls
{
    public class RadListView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadListView), null, propertyChanged: OnItemsSourceChanged);
        public static readonly BindableProperty GroupDescriptorsProperty = BindableProperty.Create(nameof(GroupDescriptors), typeof(ObservableCollection<GroupDescriptorBase>), typeof(RadListView), null, defaultValueCreator: CreateGroupDescriptors);

        /// <summary>
        /// Every item gets its view at once in this plain stack, and the whole stack is rebuilt on
        /// each change. Telerik's RadListView instead virtualizes its items and creates views only
        /// for those in sight.
        /// </summary>
        readonly StackLayout itemsLayout = new StackLayout();

        public RadListView()
        {
            Content = new ScrollView { Content = itemsLayout };
            Commands.CollectionChanged += (s, e) => UpdateCommandsContext();
        }

        public event EventHandler<ItemTapEventArgs> ItemTapped;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public ObservableCollection<GroupDescriptorBase> GroupDescriptors { get => (ObservableCollection<GroupDescriptorBase>)GetValue(GroupDescriptorsProperty); set => SetValue(GroupDescriptorsProperty, value); }

        public ObservableCollection<ListViewUserCommand> Commands { get; } = new ObservableCollection<ListViewUserCommand>();

        public DataTemplate ItemTemplate { get; set; }

        public DataTemplate GroupHeaderTemplate { get; set; }

        /// <summary>
        /// Only stored: items are always stacked in one vertical column here. Telerik's RadListView
        /// arranges them by this layout, and a ListViewGridLayout spreads them over SpanCount
        /// columns.
        /// </summary>
        public ListViewLayoutBase LayoutDefinition { get; set; }

        /// <summary>
        /// Only stored: tapping an item here runs ItemTapped and the ItemTap commands but selects
        /// nothing. Telerik's RadListView selects items as this mode allows.
        /// </summary>
        public SelectionMode SelectionMode { get; set; }

        public bool IsPullToRefreshEnabled { get; set; }

        /// <summary>The rows shown: group headers and item views, in order.</summary>
        public IEnumerable Rows => itemsLayout.Children;

        /// <summary>What the platform does when the user pulls the list down.</summary>
        public void RequestRefresh()
        {
            if (IsPullToRefreshEnabled)
                Execute(CommandId.PullToRefreshRequested, null);
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            UpdateCommandsContext();
        }

        void UpdateCommandsContext()
        {
            foreach (var command in Commands)
                SetInheritedBindingContext(command, BindingContext);
        }

        static object CreateGroupDescriptors(BindableObject bindable)
        {
            var descriptors = new ObservableCollection<GroupDescriptorBase>();
            descriptors.CollectionChanged += (s, e) => ((RadListView)bindable).ShowItems();
            return descriptors;
        }

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var list = (RadListView)bindable;
            if (newValue is INotifyCollectionChanged observable)
                observable.CollectionChanged += (s, e) => { if (list.ItemsSource == observable) list.ShowItems(); };
            list.ShowItems();
        }

        void ShowItems()
        {
            itemsLayout.Children.Clear();
            if (ItemsSource == null || ItemTemplate == null)
                return;
            foreach (var group in GroupDescriptorBase.Group(ItemsSource, GroupDescriptors))
            {
                if (GroupDescriptors.Count > 0)
                {
                    var header = (View)GroupHeaderTemplate?.CreateContent() ?? new Label { Text = group.Key?.ToString() };
                    header.BindingContext = group.Key;
                    itemsLayout.Children.Add(header);
                }
                foreach (var item in group)
                    itemsLayout.Children.Add(CreateItemView(item));
            }
        }

        View CreateItemView(object item)
        {
            var content = ItemTemplate.CreateContent();
            var view = content as View ?? ((ListViewTemplateCell)content).View;
            view.BindingContext = item;
            var tap = new TapGestureRecognizer();
            tap.Tapped += (s, e) => OnItemTapped(item);
            view.GestureRecognizers.Add(tap);
            return view;
        }

        void OnItemTapped(object item)
        {
            ItemTapped?.Invoke(this, new ItemTapEventArgs(item));
            Execute(CommandId.ItemTap, item);
        }

        void Execute(CommandId id, object parameter)
        {
            foreach (var command in Commands.Where(c => c.Id == id && c.Command != null))
            {
                if (command.Command.CanExecute(parameter))
                    command.Command.Execute(parameter);
            }
        }
    }

    public class ItemTapEventArgs : EventArgs
    {
        public ItemTapEventArgs(object item)
        {
            Item = item;
        }

        public object Item { get; }
    }
}

namespace Telerik.XamarinForms.DataControls.ListView
{
    [ContentProperty(nameof(View))]
    public class ListViewTemplateCell : BindableObject
    {
        public View View { get; set; }
    }

    public abstract class ListViewLayoutBase
    {
        /// <summary>
        /// These sizes are only stored, and this stub's layout reads none of them, while Telerik's
        /// RadListView sizes and spaces its items by them.
        /// </summary>
        public double ItemLength { get; set; } = -1;

        public double VerticalItemSpacing { get; set; }
    }

    public class ListViewLinearLayout : ListViewLayoutBase
    {
    }

    public class ListViewGridLayout : ListViewLayoutBase
    {
        public int SpanCount { get; set; } = 1;

        public double HorizontalItemSpacing { get; set; }
    }
}

namespace Telerik.XamarinForms.DataControls.ListView.Commands
{
    public enum CommandId
    {
        ItemTap,
        PullToRefreshRequested
    }

    /// <summary>Runs Command when the list view's event named by Id happens.</summary>
    public class ListViewUserCommand : BindableObject
    {
        public static readonly BindableProperty CommandProperty = BindableProperty.Create(nameof(Command), typeof(System.Windows.Input.ICommand), typeof(ListViewUserCommand));

        public CommandId Id { get; set; }

        public System.Windows.Input.ICommand Command { get => (System.Windows.Input.ICommand)GetValue(CommandProperty); set => SetValue(CommandProperty, value); }
    }
}
