/*
 * Represents a fit for a part that is not plastic and also keeps transformed copies of the
 * reference-part and form-part measures. Setting either transformed measure recomputes the
 * transformed largest, smallest and mean clearance or interference from the measure pair that
 * matches the transformed reference-part system, then raises notifications for largest and
 * smallest. State is shared through the base properties and the three nullable result fields.
 */
using PolTolerances.Definitions;
using GallaVex.DataModel;
using GallaVex.Domain.Einzelmaß;
using GallaVex.PolTol;
using GallaVex.Calculations;
using GallaVex.Language;

namespace GallaVex.Domain.Passmaß
{
    public class Passmaß_NoKt_Awb : PassmaßBase
    {
        /// <summary>
        /// Both transformed measures start Unspezifiziert, for which
        /// UpdateTransformierteSpielÜbermaße returns before computing anything of its own.
        /// </summary>
        private DmToleranzMasz _transformiertesFormteilMaß;
        private DmToleranzMasz _transformiertesBezugsteilMaß;
        /// <summary>
        /// These stay null until computed, and the mean is null whenever either limit is null.
        /// </summary>
        private double? _transformiertesGrößtSpielOderÜbermaß;
        private double? _transformiertesKleinstSpielOderÜbermaß;
        private double? _transformiertesMittleresSpielOderÜbermaß;

        public Passmaß_NoKt_Awb(Passung passung, bool resultMaßIstMaßEinesKunststoffTeiles) : base(passung, resultMaßIstMaßEinesKunststoffTeiles)
        {
            DmBezugsteilMaß = new DmToleranzMasz(passung.PassungBezugsteilMaß, DmToleranzMasz.ETypeOfMaßBezug.BasisMaß);
            BezugsTeilIstDasUmschließendeTeil = passung.PassungBezugsteilMaßIstUmschliessendesMaß;
            IsSpielPassung = passung.IsSpielPassung;
            BezugsTeilGrößtSpielOderÜbermaß = passung.BezugsTeilGrößtSpielOderÜbermaß;
            BezugsTeilKleinstSpielOderÜbermaß = passung.BezugsTeilKleinstSpielOderÜbermaß;

            // The form-part copy takes its plastic flag from the constructor argument, while the
            // reference-part copy below uses the flag of the reference-part measure; both take the
            // reference-part measure type.
            _transformiertesFormteilMaß = new DmToleranzMasz(new ToleranzMasz(ETypeOfMaszbezugsSystem.Unspezifiziert, resultMaßIstMaßEinesKunststoffTeiles), DmToleranzMasz.ETypeOfMaßBezug.ResultierendesMaßTransformiert);
            _transformiertesFormteilMaß.TypeOfMaß = passung.PassungBezugsteilMaß.TypeOfMaß;
            _transformiertesFormteilMaß.IsWerkzeuggebundenesMaß = passung.ResultierendesMaßIstEinWerkzeuggebundenesMaß;
            _transformiertesFormteilMaß.IstEinWanddickenMaß = passung.ResultierendesMaßIstEinWanddickenMaß;
            
            _transformiertesBezugsteilMaß = new DmToleranzMasz(new ToleranzMasz(ETypeOfMaszbezugsSystem.Unspezifiziert, passung.PassungBezugsteilMaß.MaßFürEinKunststoffteil), DmToleranzMasz.ETypeOfMaßBezug.ResultierendesMaßTransformiert);
            _transformiertesBezugsteilMaß.TypeOfMaß = passung.PassungBezugsteilMaß.TypeOfMaß;
        }

        public override DmToleranzMasz DmTransformiertesBezugsteilMaß
        {
            get => _transformiertesBezugsteilMaß;
            set
            {
                // The new measure is stored first so that the recomputation reads it, and the two
                // notifications follow the recomputation so that listeners see the updated limits.
                SetField(ref _transformiertesBezugsteilMaß, value);
                UpdateTransformierteSpielÜbermaße();
                OnPropertyChanged("Transformiertes_GrößtSpielOderÜbermaß");
                OnPropertyChanged("Transformiertes_KleinstSpielOderÜbermaß");
            }
        }
        protected override void UpdateTransformierteSpielÜbermaße()
        {   
            // The base work runs first, even when this override returns early below.
            base.UpdateTransformierteSpielÜbermaße();

            DmToleranzMasz dmBezugsteilMaß, dmFormteilMaß;
            // Abf selects the abf measure pair and awb the awb pair; Unspezifiziert or any other
            // system returns early and leaves the previous transformed values unchanged.
            if (DmTransformiertesBezugsteilMaß.TypeOfMaßBezugsSystem == ETypeOfMaszbezugsSystem.Gt10Abf)
            {
                GetAbfDomainMaßeFürPassung(this, out dmBezugsteilMaß, out dmFormteilMaß);    
            }
            else
            {
                if (DmTransformiertesBezugsteilMaß.TypeOfMaßBezugsSystem == ETypeOfMaszbezugsSystem.Gt20Awb)
                {
                    GetAwbDomainMaßeFürPassung(this, out dmBezugsteilMaß, out dmFormteilMaß);    
                }
                else
                {
                    return;    
                }
            }
            
            // Null-conditional access hands null tolerance measures to CalcPassungsAngaben when a
            // helper leaves its measure null.
            Calculations.Calculations.CalcPassungsAngaben(BezugsTeilIstDasUmschließendeTeil, IsSpielPassung, dmBezugsteilMaß?.ToleranzMasz, dmFormteilMaß?.ToleranzMasz,
                                                          out double? transformiertesGrößtSpielOderÜbermaß, out double? transformiertesKleinstSpielOderÜbermaß);
            Transformiertes_GrößtSpielOderÜbermaß = transformiertesGrößtSpielOderÜbermaß;
            Transformiertes_KleinstSpielOderÜbermaß = transformiertesKleinstSpielOderÜbermaß;

            // This uses lifted nullable arithmetic: a largest value of 0.12 and a smallest of 0.04
            // give 0.08, and if either is null the mean is null.
            Transformiertes_MittleresSpielOderÜbermaß = 0.5 * (transformiertesGrößtSpielOderÜbermaß + transformiertesKleinstSpielOderÜbermaß);
        }

        public double? Transformiertes_MittleresSpielOderÜbermaß
        {
            get => _transformiertesMittleresSpielOderÜbermaß;
            set => SetField(ref _transformiertesMittleresSpielOderÜbermaß, value);
        }
        
        public override DmToleranzMasz DmTransformiertesFormteilMaß
        {
            get => _transformiertesFormteilMaß;
            set {
                // Same order as the reference-part setter.
                SetField(ref _transformiertesFormteilMaß, value);
                UpdateTransformierteSpielÜbermaße();
                OnPropertyChanged("Transformiertes_GrößtSpielOderÜbermaß");
                OnPropertyChanged("Transformiertes_KleinstSpielOderÜbermaß");
            }
        }

        public override double? Transformiertes_GrößtSpielOderÜbermaß
        {
            get => _transformiertesGrößtSpielOderÜbermaß;
            set => SetField(ref _transformiertesGrößtSpielOderÜbermaß, value);
        }
        public override double? Transformiertes_KleinstSpielOderÜbermaß
        {
            get => _transformiertesKleinstSpielOderÜbermaß;
            set => SetField(ref _transformiertesKleinstSpielOderÜbermaß, value);
        }
    }
}
