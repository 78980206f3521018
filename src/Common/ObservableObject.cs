/*
 * Base for observable models and view models. Property values live in one dictionary keyed by the
 * caller's member name. Setting a value raises PropertyChanged only when it differs from the
 * stored one.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace ArtGalleryCRM.Forms.Common
{
    /// <summary>Keeps its properties' values by name and raises PropertyChanged when one changes.</summary>
    public abstract class ObservableObject : INotifyPropertyChanged
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public event PropertyChangedEventHandler PropertyChanged;

        protected T Get<T>([CallerMemberName] string propertyName = null)
        {
            // A property that was never set reads as default(T), for example 0 for an int or null
            // for a string.
            return values.TryGetValue(propertyName, out var value) ? (T)value : default(T);
        }

        protected void Set<T>(T value, [CallerMemberName] string propertyName = null)
        {
            // Equals compares by value, so setting 5 over a stored 5 raises nothing. The first set
            // of a property always raises, even with a default value.
            if (values.TryGetValue(propertyName, out var old) && Equals(old, value))
                return;
            values[propertyName] = value;
            OnPropertyChanged(propertyName);
        }

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
