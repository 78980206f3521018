// Stand-in for Telerik UI for Xamarin's RadDataGrid, which NuGet does not serve: a Xamarin.Forms view
// that shows its items a row each through its columns, grouped by its GroupDescriptors, and raises
// SelectionChanged when a row is tapped.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using Telerik.XamarinForms.Common.Data;
using Xamarin.Forms;

namespace Telerik.XamarinForms.DataGrid
{
    public enum DataGridUserGroupMode { Auto, Enabled, Disabled }

    public enum DataGridUserFilterMode { Auto, Enabled, Disabled }

    public enum DataGridUserSortMode { None, Single, Multiple }

    public abstract class DataGridColumn
    {
        public string PropertyName { get; set; }

        public string HeaderText { get; set; }

        public string CellContentFormat { get; set; }

        public string GetCellText(object item) => string.Format(CellContentFormat ?? "{0}", item.GetType().GetProperty(PropertyName)?.GetValue(item));
    }

    public class DataGridTextColumn : DataGridColumn
    {
    }

    public class DataGridNumericalColumn : DataGridColumn
    {
    }

    public class DataGridDateColumn : DataGridColumn
    {
    }

    public class DataGridSelectionChangedEventArgs : EventArgs
    {
        public DataGridSelectionChangedEventArgs(IEnumerable<object> addedItems)
        {
            AddedItems = addedItems;
        }

        public IEnumerable<object> AddedItems { get; }
    }

    public class RadDataGrid : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadDataGrid), null, propertyChanged: OnItemsSourceChanged);
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(RadDataGrid), false);

        readonly StackLayout rowsLayout = new StackLayout();

        public RadDataGrid()
        {
            Content = new ScrollView { Content = rowsLayout };
            Columns.CollectionChanged += (s, e) => ShowRows();
            GroupDescriptors.CollectionChanged += (s, e) => ShowRows();
        }

        public event EventHandler<DataGridSelectionChangedEventArgs> SelectionChanged;

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }

        public ObservableCollection<DataGridColumn> Columns { get; } = new ObservableCollection<DataGridColumn>();

        public ObservableCollection<GroupDescriptorBase> GroupDescriptors { get; } = new ObservableCollection<GroupDescriptorBase>();

        /// <summary>
        /// False by default and never read here, so a grid shows only the columns added to Columns.
        /// In Telerik's RadDataGrid it defaults to true and makes a column for each of the items'
        /// properties.
        /// </summary>
        public bool AutoGenerateColumns { get; set; }

        /// <summary>
        /// This mode and the two below are only stored: users can't group, filter or sort the rows
        /// here, as Telerik's RadDataGrid lets them do.
        /// </summary>
        public DataGridUserGroupMode UserGroupMode { get; set; }

        public DataGridUserFilterMode UserFilterMode { get; set; }

        public DataGridUserSortMode UserSortMode { get; set; }

        /// <summary>The rows shown: the header row, group headers and item rows, in order.</summary>
        public IEnumerable Rows => rowsLayout.Children;

        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var grid = (RadDataGrid)bindable;
            if (newValue is INotifyCollectionChanged observable)
                observable.CollectionChanged += (s, e) => { if (grid.ItemsSource == observable) grid.ShowRows(); };
            grid.ShowRows();
        }

        void ShowRows()
        {
            rowsLayout.Children.Clear();
            rowsLayout.Children.Add(CreateRow(Columns.Select(c => c.HeaderText), null));
            foreach (var group in GroupDescriptorBase.Group(ItemsSource, GroupDescriptors))
            {
                if (GroupDescriptors.Count > 0)
                    rowsLayout.Children.Add(new Label { Text = group.Key?.ToString(), FontAttributes = FontAttributes.Bold });
                foreach (var item in group)
                    rowsLayout.Children.Add(CreateRow(Columns.Select(c => c.GetCellText(item)), item));
            }
        }

        View CreateRow(IEnumerable<string> cells, object item)
        {
            var row = new StackLayout { Orientation = StackOrientation.Horizontal, BindingContext = item };
            foreach (var cell in cells)
                row.Children.Add(new Label { Text = cell });
            if (item != null)
            {
                var tap = new TapGestureRecognizer();
                tap.Tapped += (s, e) => SelectionChanged?.Invoke(this, new DataGridSelectionChangedEventArgs(new[] { item }));
                row.GestureRecognizers.Add(tap);
            }
            return row;
        }
    }
}
