/*
 * Extends the fit with transformed versions of the reference and result dimensions and computes a
 * transformed clearance or interference range from them. Replacing either transformed dimension
 * reruns UpdateTransformierteSpielÜbermaße. That method evaluates the pair in the reference system
 * of the transformed reference dimension and stores both bounds, which announce their mean.
 */
using GallaVex.DataModel;
using PolTolerances.Definitions;
using GallaVex.Calculations;
using GallaVex.PolTol;

namespace GallaVex.Domain.Passmaß
{
    public class Passmaß_Kt_Awb : PassmaßBase
    {
        #region Felder
        // Für Klassen zum Schwindungspassmaßbezug benötigte Referenzen
        private DmToleranzMasz _transformiertesFormteilMaß;
        private DmToleranzMasz _transformiertesBezugsteilMaß;

        private double? _transformiertesGrößtSpielOderÜbermaß;
        private double? _transformiertesKleinstSpielOderÜbermaß;
        #endregion

        /// <summary>
        /// DmBezugsteilMaß is set first because every following setter recomputes the result and
        /// reads it. Those setters write the Passung's own values back into it; they are called for
        /// the recomputation and change events they trigger.
        /// </summary>
        public Passmaß_Kt_Awb(Passung passung, bool resultMaßIstMaßEinesKunststoffTeiles) : base(passung, resultMaßIstMaßEinesKunststoffTeiles)
        {
            DmBezugsteilMaß = new DmToleranzMasz(passung.PassungBezugsteilMaß, DmToleranzMasz.ETypeOfMaßBezug.BasisMaß);
            BezugsTeilIstDasUmschließendeTeil = passung.PassungBezugsteilMaßIstUmschliessendesMaß;
            IsSpielPassung = passung.IsSpielPassung;
            BezugsTeilGrößtSpielOderÜbermaß = passung.BezugsTeilGrößtSpielOderÜbermaß;
            BezugsTeilKleinstSpielOderÜbermaß = passung.BezugsTeilKleinstSpielOderÜbermaß;

            // Both transformed dimensions start with an undefined system, so nothing is computed
            // until one in Abf or Awb is assigned. The fields are assigned directly, skipping the
            // setters, whose update would read the transformed reference dimension before it
            // exists.
            _transformiertesFormteilMaß = new DmToleranzMasz(new ToleranzMasz(ETypeOfMaszbezugsSystem.NotDefiniert, resultMaßIstMaßEinesKunststoffTeiles), DmToleranzMasz.ETypeOfMaßBezug.ResultierendesMaßTransformiert);
            _transformiertesFormteilMaß.TypeOfMaß = passung.PassungBezugsteilMaß.TypeOfMaß;
            _transformiertesFormteilMaß.IsWerkzeuggebundenesMaß = passung.ResultierendesMaßIstEinWerkzeuggebundenesMaß;
            _transformiertesFormteilMaß.IstEinWanddickenMaß = passung.ResultierendesMaßIstEinWanddickenMaß;

            _transformiertesBezugsteilMaß = new DmToleranzMasz(new ToleranzMasz(ETypeOfMaszbezugsSystem.NotDefiniert, passung.PassungBezugsteilMaß.MaßFürEinKunststoffteil), DmToleranzMasz.ETypeOfMaßBezug.ResultierendesMaßTransformiert);
            _transformiertesBezugsteilMaß.TypeOfMaß = passung.PassungBezugsteilMaß.TypeOfMaß;
        }

        #region PublicProperties ****************************************************************
        /// <summary>
        /// Recomputes and raises events even when SetField finds the value unchanged.
        /// </summary>
        public override DmToleranzMasz DmTransformiertesBezugsteilMaß
        {
            get => _transformiertesBezugsteilMaß;
            set
            {
                SetField(ref _transformiertesBezugsteilMaß, value);
                UpdateTransformierteSpielÜbermaße();
                OnPropertyChanged(nameof(Transformiertes_GrößtSpielOderÜbermaß));
                OnPropertyChanged(nameof(Transformiertes_KleinstSpielOderÜbermaß));
            }
        }

        protected override void UpdateTransformierteSpielÜbermaße()
        {
            base.UpdateTransformierteSpielÜbermaße();
            // The transformed reference dimension must not be null here. A system other than Abf
            // or Awb keeps the previous transformed values.
            if (DmTransformiertesBezugsteilMaß.TypeOfMaßBezugsSystem == ETypeOfMaszbezugsSystem.Abf)
            {
                // For each side, takes the dimension that is in Abf, using the transformed one
                // when the untransformed one is not in Abf.
                GetAbfDomainMaßeFürPassung(this, out var dmAbfBezugsTeilMaß, out var dmAbfFormteilMaß);
                Calculations.Calculations.CalcPassungsAngaben(
                    BezugsTeilIstDasUmschließendeTeil,
                    IsSpielPassung,
                    dmAbfBezugsTeilMaß?.ToleranzMasz,
                    dmAbfFormteilMaß?.ToleranzMasz,
                    out var transformiertesGrößtSpielOderÜbermaß,
                    out var transformiertesKleinstSpielOderÜbermaß);

                Transformiertes_GrößtSpielOderÜbermaß = transformiertesGrößtSpielOderÜbermaß;
                Transformiertes_KleinstSpielOderÜbermaß = transformiertesKleinstSpielOderÜbermaß;

            }
            else if (DmTransformiertesBezugsteilMaß.TypeOfMaßBezugsSystem == ETypeOfMaszbezugsSystem.Awb)
            {
                // Same evaluation, with the dimensions expressed in Awb.
                GetAwbDomainMaßeFürPassung(this, out var dmAwbBezugsTeilMaß, out var dmAwbFormteilMaß);
                Calculations.Calculations.CalcPassungsAngaben(
                    BezugsTeilIstDasUmschließendeTeil,
                    IsSpielPassung,
                    dmAwbBezugsTeilMaß?.ToleranzMasz,
                    dmAwbFormteilMaß?.ToleranzMasz,
                    out var transformiertesGrößtSpielOderÜbermaß,
                    out var transformiertesKleinstSpielOderÜbermaß);

                Transformiertes_GrößtSpielOderÜbermaß = transformiertesGrößtSpielOderÜbermaß;
                Transformiertes_KleinstSpielOderÜbermaß = transformiertesKleinstSpielOderÜbermaß;
            }
        }
        /// <summary>
        /// The mean is derived from both bounds, so it is announced whenever either bound is set.
        /// </summary>
        public override double? Transformiertes_GrößtSpielOderÜbermaß
        {
            get => _transformiertesGrößtSpielOderÜbermaß;
            set
            {
                SetField(ref _transformiertesGrößtSpielOderÜbermaß, value);
                OnPropertyChanged(nameof(Transformiertes_MittleresSpielOderÜbermaß));
            }
        }
        public override double? Transformiertes_KleinstSpielOderÜbermaß
        {
            get => _transformiertesKleinstSpielOderÜbermaß;
            set
            {
                SetField(ref _transformiertesKleinstSpielOderÜbermaß, value);
                OnPropertyChanged(nameof(Transformiertes_MittleresSpielOderÜbermaß));
            }
        }
        #endregion
        /// <summary>
        /// Like the transformed reference dimension, replacing this one always recomputes the
        /// transformed range.
        /// </summary>
        public override DmToleranzMasz DmTransformiertesFormteilMaß
        {
            get => _transformiertesFormteilMaß;
            set
            {
                SetField(ref _transformiertesFormteilMaß, value);
                UpdateTransformierteSpielÜbermaße();
                OnPropertyChanged(nameof(Transformiertes_GrößtSpielOderÜbermaß));
                OnPropertyChanged(nameof(Transformiertes_KleinstSpielOderÜbermaß));
            }
        }
    }
}
