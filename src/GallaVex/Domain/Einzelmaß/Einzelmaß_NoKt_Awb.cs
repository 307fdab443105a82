/*
 * Builds a single measure for a part that is not plastic, as an input measure whose reference
 * system is taken from the given data-model measure and an empty result measure whose reference
 * system follows the transformation direction. Every change of the input raises notifications for
 * the input texts, the reference-system comparison and the output measure.
 */
using PolTolerances.Definitions;
using GallaVex.Language;
using GallaVex.PolTol;

namespace GallaVex.Domain.Einzelmaß
{
    /// <summary>
    /// Awb-bezogenes Einzelmaß eines Nicht-Kt-Passmaße mit frei definierbarem Bezugssystem
    /// </summary>
    public class Einzelmaß_NoKt_Awb : EinzelmaßBase
    {
        private DmToleranzMasz _domainInputMaß;
        private DmToleranzMasz _domainOutputMaß;

        public override DmToleranzMasz DomainInputMaß
        {
            get => _domainInputMaß;
            set => SetField(ref _domainInputMaß, value);
        }

        public Einzelmaß_NoKt_Awb(DataModel.ToleranzMasz inputMaß, ETypeOfTransformation typeOfTransformation)
        {
            _domainInputMaß = new DmToleranzMasz(inputMaß, DmToleranzMasz.ETypeOfMaßBezug.BasisMaß);
            _domainInputMaß.MaßFürEinKunststoffteil = false;
            // Unlike the plastic variants, the reference system is not forced but taken from the
            // given measure, so any value including Unspezifiziert is kept.
            _domainInputMaß.ToleranzMasz.TypeOfMaßBezugsSystem = inputMaß.TypeOfMaßBezugsSystem;

            _domainInputMaß.PropertyChanged -= InputMaßOnPropertyChanged;
            _domainInputMaß.PropertyChanged += InputMaßOnPropertyChanged;
            
            // The output never takes the input's tool-bound or wall-thickness flags; only the
            // measure type is copied, straight from the data-model measure.
            _domainOutputMaß = new DmToleranzMasz(new DataModel.ToleranzMasz(), DmToleranzMasz.ETypeOfMaßBezug.ResultierendesMaß);
            _domainOutputMaß.MaßFürEinKunststoffteil = false;
            _domainOutputMaß.TypeOfMaß = inputMaß.TypeOfMaß;
            _domainOutputMaß.IsWerkzeuggebundenesMaß = false;
            _domainOutputMaß.IstEinWanddickenMaß = false;
            SetMaßbezugssystemFürOutputMaß(_domainOutputMaß.ToleranzMasz, typeOfTransformation);
        }

        public override string? GetInputMaßbezogeneAwbIdent()
        {
            return _domainInputMaß?.ToleranzMasz?.MaßbezogeneAwbIdent;
        }
        
        /// <summary>
        /// There is no property-name filter: any input change refreshes everything that reads the
        /// input, including SindBeideMaßeInUnterschiedlichenMaßbezugsSystemen, whose result depends
        /// on the input's reference system.
        /// </summary>
        private void InputMaßOnPropertyChanged(object? sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            OnPropertyChanged("DomainInputMaß");
            
            OnPropertyChanged("InputMaßAngabeAsText");
            OnPropertyChanged("InputMaßAngabeAsText_MBS");
            OnPropertyChanged("InputMaßAngabeAsTextBold");

            OnPropertyChanged("SindBeideMaßeInUnterschiedlichenMaßbezugsSystemen");
            OnPropertyChanged("DomainOutputMaß");
        }

        public override DmToleranzMasz DomainOutputMaß
        {
            get => _domainOutputMaß;
            set => SetField(ref _domainOutputMaß, value);
        }
    }
}
