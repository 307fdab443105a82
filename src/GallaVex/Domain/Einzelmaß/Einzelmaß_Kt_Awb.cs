/*
 * Builds a single plastic-part measure as a pair: the given data-model measure as input and a
 * freshly created, empty result measure as output. The transformation direction sets the two
 * reference systems opposite to each other, and the output takes over the input's part flags and
 * measure type.
 */
using PolTolerances.Definitions;
using GallaVex.Language;
using GallaVex.PolTol;

namespace GallaVex.Domain.Einzelmaß
{
    /// <summary>
    /// Awb-bezogenes KT-Einzelmaß ohne Nennmaßbereich
    /// </summary>
    public class Einzelmaß_Kt_Awb : EinzelmaßBase
    {
        private DmToleranzMasz _domainInputMaß;
        private DmToleranzMasz _domainOutputMaß;

        public override DmToleranzMasz DomainInputMaß
        {
            get => _domainInputMaß;
            set  => SetField(ref _domainInputMaß, value);
        }

        public Einzelmaß_Kt_Awb(DataModel.ToleranzMasz inputMaß, ETypeOfTransformation typeOfTransformation)
        {
            _domainInputMaß = new DmToleranzMasz(inputMaß, DmToleranzMasz.ETypeOfMaßBezug.BasisMaß);
            // SpritzteilBezugenAufSpritzwerkzeugElement gives Gt10Abf here and Gt20Awb for the
            // output below; the reverse direction swaps them, and any other value leaves both
            // Unspezifiziert.
            SetMaßbezugssystemFürInputMaß(_domainInputMaß.ToleranzMasz, typeOfTransformation);

            _domainOutputMaß = new DmToleranzMasz(new DataModel.ToleranzMasz(), DmToleranzMasz.ETypeOfMaßBezug.ResultierendesMaß);
            // The flags are copied once here; later changes of the input flags are not copied
            // again.
            _domainOutputMaß.MaßFürEinKunststoffteil = _domainInputMaß.MaßFürEinKunststoffteil;
            _domainOutputMaß.IsWerkzeuggebundenesMaß = _domainInputMaß.IsWerkzeuggebundenesMaß;
            _domainOutputMaß.IstEinWanddickenMaß = _domainInputMaß.IstEinWanddickenMaß;
            _domainOutputMaß.TypeOfMaß = _domainInputMaß.TypeOfMaß;
            SetMaßbezugssystemFürOutputMaß(_domainOutputMaß.ToleranzMasz, typeOfTransformation);
        }

        public override string? GetInputMaßbezogeneAwbIdent()
        {
            // Yields null when the input wrapper or its tolerance measure is null.
            return _domainInputMaß?.ToleranzMasz?.MaßbezogeneAwbIdent;
        }
        

        public override DmToleranzMasz DomainOutputMaß
        {
            get => _domainOutputMaß;
            set => SetField(ref _domainOutputMaß, value);
        }
    }
}
