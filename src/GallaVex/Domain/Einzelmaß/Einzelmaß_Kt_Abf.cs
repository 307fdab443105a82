/*
 * Wraps a plastic-part measure as an input-only single measure fixed to the abf reference system,
 * and forwards changes of its tolerance data as change notifications for the input display texts.
 * With no output measure kept, the base getter yields null, so the reference-system comparison
 * reports false.
 */
using PolTolerances.Definitions;
using GallaVex.Language;
using GallaVex.PolTol;

namespace GallaVex.Domain.Einzelmaß
{
    /// <summary>
    /// Abf bezogenes KT-Einzelmaß ohne Nennmaßbereich
    /// </summary>
    public class Einzelmaß_Kt_Abf : EinzelmaßBase
    {
        private DmToleranzMasz _domainInputMaß;

        public Einzelmaß_Kt_Abf(DataModel.ToleranzMasz inputMaß)
        {
            _domainInputMaß = new DmToleranzMasz(inputMaß, DmToleranzMasz.ETypeOfMaßBezug.BasisMaß);
            _domainInputMaß.MaßFürEinKunststoffteil = true;
            _domainInputMaß.ToleranzMasz.TypeOfMaßBezugsSystem = ETypeOfMaszbezugsSystem.Gt10Abf;

            // Removing before adding keeps the handler attached exactly once.
            _domainInputMaß.PropertyChanged -= InputMaßOnPropertyChanged;
            _domainInputMaß.PropertyChanged += InputMaßOnPropertyChanged;
        }

        public override DmToleranzMasz DomainInputMaß
        {
            get => _domainInputMaß;
            set => SetField(ref _domainInputMaß, value);
        }


        private void InputMaßOnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only a replaced tolerance measure refreshes the texts; changes to other properties
            // of the input wrapper are ignored.
            if (e.PropertyName == "ToleranzMasz")
            {
                OnPropertyChanged("DomainInputMaß");

                OnPropertyChanged("InputMaßAngabeAsText");
                OnPropertyChanged("InputMaßAngabeAsText_MBS");
            }
        }
    }
}
