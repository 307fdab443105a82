/*
 * Base for bindable domain objects: raises PropertyChanged and offers helpers to assign fields and
 * to read keyed input values.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;

namespace PolTolerances.Domain
{
    public abstract class DomainModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            // Equal values return false and raise nothing, so repeating an assignment stays
            // silent; EqualityComparer also handles null.
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Liefert den unter dem Schlüssel abgelegten Eingabewert, default(T) wenn keiner vorhanden ist.
        /// </summary>
        protected static T ExtractInputsData<T>(List<KeyValuePair<string, object>> inputs, string key)
        {
            // When the key is missing, FirstOrDefault yields a default pair with a null Value, so
            // the type test below returns default(T). A stored value of another type also gives
            // default(T).
            var input = inputs.FirstOrDefault(m => m.Key == key);
            return input.Value is T value ? value : default(T);
        }
    }
}
