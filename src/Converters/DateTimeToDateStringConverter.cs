/*
 * One-way binding converter. A DateTime becomes its short-date pattern in the binding's culture,
 * any other value becomes its ToString, and null stays null.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Converters
{
    /// <summary>A date as a date string; anything else as its text.</summary>
    public class DateTimeToDateStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is DateTime date ? date.ToString("d", culture) : value?.ToString();
        }

        /// <summary>
        /// For display only; a binding that writes back through this converter throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
