/*
 * One-way binding converter that turns a name into its upper-cased initials.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace ArtGalleryCRM.Forms.Converters
{
    /// <summary>A name's initials: the first letter of each of its words.</summary>
    public class NameToInitialsConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null or non-string value counts as empty. Empty entries are dropped, so "ada
            // lovelace" gives "AL" and an empty name gives an empty string.
            var words = (value as string ?? string.Empty).Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            return string.Concat(words.Select(word => char.ToUpper(word[0], culture)));
        }

        /// <summary>
        /// For display only; converting back throws.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
