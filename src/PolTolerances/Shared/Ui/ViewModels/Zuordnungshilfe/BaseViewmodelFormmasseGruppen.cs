/*
 * Base view model for assigning moulding-material groups. It fixes the language to the UI culture
 * name at construction and holds one group object.
 */
using System.Globalization;
using Telvibex.MVVM;
using PolTolerances.Domain;

namespace PolTolerances.Shared.Ui.ViewModels.Zuordnungshilfe
{
    public abstract class BaseViewmodelFormmasseGruppen : BaseViewmodel
    {
        private FormmasseGruppe _formMasseGruppe;

        public BaseViewmodelFormmasseGruppen() : base(CultureInfo.CurrentUICulture.Name)
        {
        }

        public FormmasseGruppe FormMasseGruppe
        {
            get => _formMasseGruppe;
            set
            {
                // No equality check is made: every assignment raises a notification.
                _formMasseGruppe = value;
                OnPropertyChanged(nameof(FormMasseGruppe));
            }
        }

        protected T CastFormmasseGruppe<T>() where T : FormmasseGruppe
        {
            // A direct cast: it throws InvalidCastException if the held group is of another type,
            // while null passes through unchanged.
            return (T)_formMasseGruppe;
        }

        /// <summary>
        /// Empty by default; subclasses override it to copy data from the source group.
        /// </summary>
        public virtual void MapFormmasseGruppeData(FormmasseGruppe source)
        {
        }
    }
}
