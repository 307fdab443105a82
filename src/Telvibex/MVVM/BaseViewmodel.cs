/*
 * Base view model that raises PropertyChanged and keeps a language name fixed at construction.
 */
using System.ComponentModel;

namespace Telvibex.MVVM
{
    public abstract class BaseViewmodel : INotifyPropertyChanged
    {
        /// <summary>
        /// Set only in the constructor and readonly, so subclasses cannot change the language
        /// afterwards.
        /// </summary>
        private readonly string _language;

        public BaseViewmodel(string language)
        {
            _language = language;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Language => _language;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
