// Stand-in for Telerik UI for Xamarin's primitives (RadBorder, RadBusyIndicator, RadPopup,
// RadSlideView), which NuGet does not serve: Xamarin.Forms views with the members the app uses.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Primitives
{
    /// <summary>
    /// Only holds these three values and draws nothing; Telerik's RadBorder draws a border of
    /// BorderColor and BorderThickness, rounded by CornerRadius, around its content.
    /// </summary>
    public class RadBorder : ContentView
    {
        public static readonly BindableProperty CornerRadiusProperty = BindableProperty.Create(nameof(CornerRadius), typeof(Thickness), typeof(RadBorder), default(Thickness));
        public static readonly BindableProperty BorderColorProperty = BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(RadBorder), Color.Default);
        public static readonly BindableProperty BorderThicknessProperty = BindableProperty.Create(nameof(BorderThickness), typeof(Thickness), typeof(RadBorder), default(Thickness));

        public Thickness CornerRadius { get => (Thickness)GetValue(CornerRadiusProperty); set => SetValue(CornerRadiusProperty, value); }

        public Color BorderColor { get => (Color)GetValue(BorderColorProperty); set => SetValue(BorderColorProperty, value); }

        public Thickness BorderThickness { get => (Thickness)GetValue(BorderThicknessProperty); set => SetValue(BorderThicknessProperty, value); }
    }

    /// <summary>Shows its BusyContent while IsBusy.</summary>
    public class RadBusyIndicator : ContentView
    {
        public static readonly BindableProperty IsBusyProperty = BindableProperty.Create(nameof(IsBusy), typeof(bool), typeof(RadBusyIndicator), false, propertyChanged: (b, o, n) => ((RadBusyIndicator)b).Update());
        public static readonly BindableProperty BusyContentProperty = BindableProperty.Create(nameof(BusyContent), typeof(View), typeof(RadBusyIndicator), null, propertyChanged: (b, o, n) => ((RadBusyIndicator)b).Update());

        public bool IsBusy { get => (bool)GetValue(IsBusyProperty); set => SetValue(IsBusyProperty, value); }

        public View BusyContent { get => (View)GetValue(BusyContentProperty); set => SetValue(BusyContentProperty, value); }

        /// <summary>
        /// Each change to IsBusy or BusyContent replaces Content outright, with BusyContent when
        /// busy and nothing when not, so any earlier content is lost; Telerik's RadBusyIndicator
        /// keeps its Content and shows it whenever it is not busy.
        /// </summary>
        void Update() => Content = IsBusy ? BusyContent : null;
    }

    /// <summary>Hangs on a view through the attached Popup property and takes that view's binding context.</summary>
    public class RadPopup : ContentView
    {
        public static readonly BindableProperty PopupProperty = BindableProperty.CreateAttached("Popup", typeof(RadPopup), typeof(RadPopup), null, propertyChanged: OnPopupChanged);
        public static readonly BindableProperty IsOpenProperty = BindableProperty.Create(nameof(IsOpen), typeof(bool), typeof(RadPopup), false, BindingMode.TwoWay);

        /// <summary>
        /// Setting this only stores the flag and opens nothing on screen, whereas true opens
        /// Telerik's RadPopup.
        /// </summary>
        public bool IsOpen { get => (bool)GetValue(IsOpenProperty); set => SetValue(IsOpenProperty, value); }

        public static RadPopup GetPopup(BindableObject view) => (RadPopup)view.GetValue(PopupProperty);

        public static void SetPopup(BindableObject view, RadPopup popup) => view.SetValue(PopupProperty, popup);

        static void OnPopupChanged(BindableObject view, object oldValue, object newValue)
        {
            if (newValue is RadPopup popup)
            {
                SetInheritedBindingContext(popup, view.BindingContext);
                view.BindingContextChanged += (s, e) => SetInheritedBindingContext(popup, view.BindingContext);
            }
        }
    }

    /// <summary>Shows the current item through ItemTemplate, a dot for each item, and buttons to the previous and the next one.</summary>
    public class RadSlideView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadSlideView), null, propertyChanged: (b, o, n) => ((RadSlideView)b).ShowFirst());
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(RadSlideView), 0, propertyChanged: (b, o, n) => ((RadSlideView)b).Update());

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        public DataTemplate ItemTemplate { get; set; }

        public Color SelectedIndicatorColor { get; set; }

        public Color IndicatorColor { get; set; }

        public Color SlideButtonsColor { get; set; }

        public bool IsAnimated { get; set; }

        public bool ShowButtons { get; set; }

        public bool IsInfiniteScrollingEnabled { get; set; }

        public LayoutOptions HorizontalContentOptions { get; set; }

        public LayoutOptions VerticalContentOptions { get; set; }

        public void MoveToNext() => Move(1);

        void ShowFirst()
        {
            SelectedIndex = 0;
            Update();
        }

        public void MoveToPrevious() => Move(-1);

        void Move(int step)
        {
            int count = ItemsSource?.Cast<object>().Count() ?? 0;
            int index = SelectedIndex + step;
            if (IsInfiniteScrollingEnabled && count > 0)
                index = (index + count) % count;
            if (index >= 0 && index < count)
                SelectedIndex = index;
        }

        void Update()
        {
            var items = ItemsSource?.Cast<object>().ToList() ?? new List<object>();
            var item = items.ElementAtOrDefault(SelectedIndex);
            if (item == null || ItemTemplate == null)
            {
                Content = null;
                return;
            }
            var card = (View)ItemTemplate.CreateContent();
            card.BindingContext = item;
            var layout = new Grid { ColumnDefinitions = { new ColumnDefinition { Width = GridLength.Auto }, new ColumnDefinition(), new ColumnDefinition { Width = GridLength.Auto } } };
            layout.Children.Add(card, 1, 0);
            // The indicators: a dot for each item, the current one filled.
            var indicators = string.Join(" ", items.Select((_, index) => index == SelectedIndex ? "●" : "○"));
            // Every dot takes SelectedIndicatorColor, and IndicatorColor and IsAnimated are never
            // read; Telerik's RadSlideView colours the dots other than the current one with
            // IndicatorColor.
            layout.Children.Add(new Label { Text = indicators, TextColor = SelectedIndicatorColor, HorizontalTextAlignment = TextAlignment.Center }, 1, 1);
            if (ShowButtons)
            {
                layout.Children.Add(new Button { Text = "<", TextColor = SlideButtonsColor, Command = new Command(MoveToPrevious) }, 0, 0);
                layout.Children.Add(new Button { Text = ">", TextColor = SlideButtonsColor, Command = new Command(MoveToNext) }, 2, 0);
            }
            Content = layout;
        }
    }
}

namespace Telerik.XamarinForms.Common.Data
{
    public abstract class GroupDescriptorBase
    {
        public abstract object GetKey(object item);

        /// <summary>The items in groups by the first descriptor, sorted by key; with none, one group.</summary>
        public static IEnumerable<IGrouping<object, object>> Group(IEnumerable items, IEnumerable<GroupDescriptorBase> descriptors)
        {
            var descriptor = descriptors.FirstOrDefault();
            var all = items?.Cast<object>() ?? Enumerable.Empty<object>();
            return descriptor == null ? all.GroupBy(item => (object)null) : all.GroupBy(descriptor.GetKey).OrderBy(group => group.Key);
        }
    }

    /// <summary>Groups items by the value of one of their properties.</summary>
    public class PropertyGroupDescriptor : GroupDescriptorBase
    {
        public string PropertyName { get; set; }

        public override object GetKey(object item) => item?.GetType().GetProperty(PropertyName)?.GetValue(item);
    }
}
