// Stand-in for Telerik UI for Xamarin's input controls (RadButton, RadEntry, RadSegmentedControl,
// RadDataForm, RadCalendar), which NuGet does not serve: Xamarin.Forms views with the members the
// app uses, doing their work for real.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Telerik.XamarinForms.Input
{
    public class RadButton : Button
    {
        /// <summary>
        /// This and the two alignments below are only stored and never applied to the button,
        /// unlike Telerik's RadButton, which draws with them.
        /// </summary>
        public Thickness BorderThickness { get; set; }

        public LayoutOptions HorizontalContentAlignment { get; set; }

        public LayoutOptions VerticalContentAlignment { get; set; }
    }

    public class BorderStyle
    {
        public Thickness BorderThickness { get; set; }

        public Color BorderColor { get; set; }
    }

    public class RadEntry : Entry
    {
        public string WatermarkText { get => Placeholder; set => Placeholder = value; }

        /// <summary>
        /// Only stored: the entry shows no border from it, unlike Telerik's RadEntry.
        /// </summary>
        public BorderStyle BorderStyle { get; set; }
    }

    /// <summary>A segment for each item; choosing one sets SelectedIndex.</summary>
    public class RadSegmentedControl : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IEnumerable), typeof(RadSegmentedControl), null, propertyChanged: (b, o, n) => ((RadSegmentedControl)b).Update());
        public static readonly BindableProperty SelectedIndexProperty = BindableProperty.Create(nameof(SelectedIndex), typeof(int), typeof(RadSegmentedControl), -1, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((RadSegmentedControl)b).Update());

        public IEnumerable ItemsSource { get => (IEnumerable)GetValue(ItemsSourceProperty); set => SetValue(ItemsSourceProperty, value); }

        public int SelectedIndex { get => (int)GetValue(SelectedIndexProperty); set => SetValue(SelectedIndexProperty, value); }

        public Color SegmentTextColor { get; set; }

        public Color SelectedSegmentTextColor { get; set; }

        public Color SegmentBackgroundColor { get; set; }

        public Color SelectedSegmentBackgroundColor { get; set; }

        /// <summary>
        /// Never read: segments here can't be disabled, so no segment takes this colour as one does
        /// in Telerik's control.
        /// </summary>
        public Color DisabledSegmentTextColor { get; set; }

        void Update()
        {
            var segments = new StackLayout { Orientation = StackOrientation.Horizontal };
            int index = 0;
            foreach (var item in ItemsSource ?? new object[0])
            {
                int segmentIndex = index++;
                bool selected = segmentIndex == SelectedIndex;
                segments.Children.Add(new Button
                {
                    Text = item?.ToString(),
                    TextColor = selected ? SelectedSegmentTextColor : SegmentTextColor,
                    BackgroundColor = selected ? SelectedSegmentBackgroundColor : SegmentBackgroundColor,
                    Command = new Command(() => SelectedIndex = segmentIndex)
                });
            }
            Content = segments;
        }
    }

    public enum EditorType
    {
        TextEditor,
        DecimalEditor,
        IntegerEditor,
        DateEditor
    }

    public class FormValidationCompletedEventArgs : EventArgs
    {
        public FormValidationCompletedEventArgs(IList<string> invalidProperties)
        {
            InvalidProperties = invalidProperties;
        }

        /// <summary>The names of the properties whose editors hold no valid value.</summary>
        public IList<string> InvalidProperties { get; }
    }

    /// <summary>An editor for each registered property of Source; CommitAll writes their values into Source when all are valid.</summary>
    public class RadDataForm : ContentView
    {
        public static readonly BindableProperty SourceProperty = BindableProperty.Create(nameof(Source), typeof(object), typeof(RadDataForm), null, propertyChanged: (b, o, n) => ((RadDataForm)b).ShowEditors());

        readonly List<KeyValuePair<string, EditorType>> registered = new List<KeyValuePair<string, EditorType>>();
        readonly Dictionary<string, Entry> editors = new Dictionary<string, Entry>();

        public event EventHandler<FormValidationCompletedEventArgs> FormValidationCompleted;

        public object Source { get => GetValue(SourceProperty); set => SetValue(SourceProperty, value); }

        /// <summary>The editor that shows a property, by the property's name.</summary>
        public IReadOnlyDictionary<string, Entry> Editors => editors;

        public void RegisterEditor(string propertyName, EditorType editorType)
        {
            registered.Add(new KeyValuePair<string, EditorType>(propertyName, editorType));
            ShowEditors();
        }

        public void CommitAll()
        {
            var values = new Dictionary<string, object>();
            var invalid = new List<string>();
            foreach (var editor in editors)
            {
                var property = Source.GetType().GetProperty(editor.Key);
                var type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                try
                {
                    var text = editor.Value.Text;
                    values[editor.Key] = string.IsNullOrEmpty(text) && type == typeof(string) ? text : Convert.ChangeType(text, type, CultureInfo.CurrentCulture);
                }
                catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
                {
                    invalid.Add(editor.Key);
                }
            }
            if (invalid.Count == 0)
            {
                foreach (var value in values)
                    Source.GetType().GetProperty(value.Key).SetValue(Source, value.Value);
            }
            FormValidationCompleted?.Invoke(this, new FormValidationCompletedEventArgs(invalid));
        }

        void ShowEditors()
        {
            editors.Clear();
            var layout = new StackLayout();
            if (Source != null)
            {
                foreach (var editor in registered)
                {
                    var value = Source.GetType().GetProperty(editor.Key).GetValue(Source);
                    // Every editor here is a plain Entry, and EditorType chooses only its
                    // keyboard. Telerik's RadDataForm shows an editor fit to the type, such as a
                    // date picker for DateEditor.
                    var keyboard = editor.Value == EditorType.TextEditor ? Keyboard.Text : editor.Value == EditorType.DateEditor ? Keyboard.Default : Keyboard.Numeric;
                    var entry = new Entry { Text = value is DateTime date ? date.ToString("d") : Convert.ToString(value, CultureInfo.CurrentCulture), Keyboard = keyboard };
                    editors[editor.Key] = entry;
                    layout.Children.Add(new Label { Text = editor.Key });
                    layout.Children.Add(entry);
                }
            }
            Content = layout;
        }
    }

    public enum CalendarViewMode
    {
        Month,
        Day,
        Week,
        MultiDay
    }

    public class Appointment
    {
        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public string Title { get; set; }

        public string Detail { get; set; }
    }

    public class MultiDayViewSettings
    {
        public int VisibleDays { get; set; } = 7;

        /// <summary>
        /// Only stored: no current-time line is drawn here, unlike in Telerik's multi-day view.
        /// </summary>
        public bool IsCurrentTimeIndicatorVisible { get; set; }

        public bool IsWeekendVisible { get; set; } = true;
    }

    public class MultiDayViewStyle
    {
        public Color TodayBackgroundColor { get; set; }
        public Color CurrentTimeIndicatorColor { get; set; }
        public Color AppointmentTextColor { get; set; }
        public Color AppointmentDetailsTextColor { get; set; }
        public Color AllDayLabelTextColor { get; set; }
        public Color AllDayAppointmentTextColor { get; set; }
        public Color AllDayAppointmentBackgroundColor { get; set; }
        public Color AllDayAreaBackgroundColor { get; set; }
        public Color TimelineLabelsTextColor { get; set; }
        public Color TimelineBackgroundColor { get; set; }
        public double AppointmentFontSize { get; set; }
        public double AppointmentDetailsFontSize { get; set; }
    }

    /// <summary>In MultiDay mode shows the appointments that fall on the visible days from DisplayDate, a column of labels a day.</summary>
    public class RadCalendar : ContentView
    {
        public static readonly BindableProperty AppointmentsSourceProperty = BindableProperty.Create(nameof(AppointmentsSource), typeof(IEnumerable<Appointment>), typeof(RadCalendar), null, propertyChanged: (b, o, n) => ((RadCalendar)b).Update());
        public static readonly BindableProperty DisplayDateProperty = BindableProperty.Create(nameof(DisplayDate), typeof(DateTime), typeof(RadCalendar), DateTime.Today, propertyChanged: (b, o, n) => ((RadCalendar)b).Update());

        public IEnumerable<Appointment> AppointmentsSource { get => (IEnumerable<Appointment>)GetValue(AppointmentsSourceProperty); set => SetValue(AppointmentsSourceProperty, value); }

        public DateTime DisplayDate { get => (DateTime)GetValue(DisplayDateProperty); set => SetValue(DisplayDateProperty, value); }

        /// <summary>
        /// Only stored: the calendar always shows the multi-day list that Update builds, whatever
        /// the mode. Telerik's RadCalendar shows a month, day or week view as this mode says.
        /// </summary>
        public CalendarViewMode ViewMode { get; set; }

        public MultiDayViewSettings MultiDayViewSettings { get; set; } = new MultiDayViewSettings();

        public MultiDayViewStyle MultiDayViewStyle { get; set; } = new MultiDayViewStyle();

        /// <summary>The appointments on the days shown.</summary>
        public IEnumerable<Appointment> VisibleAppointments =>
            (AppointmentsSource ?? Enumerable.Empty<Appointment>()).Where(a => a.StartDate < DisplayDate.Date.AddDays(MultiDayViewSettings.VisibleDays) && a.EndDate >= DisplayDate.Date).OrderBy(a => a.StartDate);

        void Update()
        {
            var days = new StackLayout();
            for (var day = DisplayDate.Date; day < DisplayDate.Date.AddDays(MultiDayViewSettings.VisibleDays); day = day.AddDays(1))
            {
                if (!MultiDayViewSettings.IsWeekendVisible && (day.DayOfWeek == DayOfWeek.Saturday || day.DayOfWeek == DayOfWeek.Sunday))
                    continue;
                days.Children.Add(new Label { Text = day.ToString("D"), BackgroundColor = day == DateTime.Today ? MultiDayViewStyle.TodayBackgroundColor : Color.Default });
                foreach (var appointment in VisibleAppointments.Where(a => a.StartDate < day.AddDays(1) && a.EndDate >= day))
                {
                    days.Children.Add(new Label { Text = appointment.Title, TextColor = MultiDayViewStyle.AppointmentTextColor });
                    days.Children.Add(new Label { Text = appointment.Detail, TextColor = MultiDayViewStyle.AppointmentDetailsTextColor });
                }
            }
            Content = new ScrollView { Content = days };
        }
    }
}
