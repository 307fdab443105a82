/*
 * Exercises the fit calculators that derive the mating part's tolerance from a reference dimension
 * and a clearance or interference range. Most tests build one Passung through Spielpassung, wrap
 * it in a Passmaß variant and then change single inputs. They check that the derived Formteil
 * dimension is recalculated and that PropertyChanged reports the affected properties. Other tests
 * call the calculation helpers directly, compare clearances derived from transformed dimensions,
 * and check the localized texts, the transformation setting, cloning and the demo limits of
 * AcDemoVersionProvider. Expected values are traced by hand and compared to nine decimals.
 */
using System.Collections.Generic;
using GallaVex.DataModel;
using GallaVex.Domain.Passmaß;
using GallaVex.PolTol;
using GallaVex.Provider;
using GallaVex.Language.Properties;
using PolTolerances.Definitions;
using Xunit;

namespace PolTolerances.Tests
{
    /// <summary>
    /// A dimension such as 9.89 with Abmaß 0.04 is a centre and a half-width, so its limits are
    /// Mittenmaß ∓ Abmaß; the fixture's hole spans 9.95 ... 10.05.
    /// </summary>
    public class GallaVexPassmaßTests
    {
        // Bohrung 10 ± 0,05 als Bezugsteil, Spiel 0,02 ... 0,2 -> Welle 9,85 ... 9,93
        private static Passung Spielpassung(ETypeOfMaszbezugsSystem system = ETypeOfMaszbezugsSystem.Abf) => new Passung
        {
            PassungBezugsteilMaß = new ToleranzMasz(system, false) { Mittenmaß = 10, Abmaß = 0.05, TypeOfMaß = ETypeOfMasz.Länge },
            PassungBezugsteilMaßIstUmschliessendesMaß = true,
            IsSpielPassung = true,
            BezugsTeilKleinstSpielOderÜbermaß = 0.02,
            BezugsTeilGrößtSpielOderÜbermaß = 0.2,
        };

        /// <summary>
        /// Builds a dimension wrapped as a transformed result, with true as the ToleranzMasz flag
        /// where the fixture passes false; it serves both as an empty output target and as a
        /// transformed input dimension.
        /// </summary>
        private static DmToleranzMasz Maß(ETypeOfMaszbezugsSystem system, double mittenmaß, double abmaß) =>
            new DmToleranzMasz(new ToleranzMasz(system, true) { Mittenmaß = mittenmaß, Abmaß = abmaß }, DmToleranzMasz.ETypeOfMaßBezug.ResultierendesMaßTransformiert);

        [Fact]
        public void KtAbf_ResultMaßFollowsBezugsteilAndSpiel()
        {
            // In a clearance fit with the hole as reference, the smallest clearance ties the
            // shaft's upper limit to the hole's lower one, 9.95 − 0.02 = 9.93. The largest
            // clearance ties the shaft's lower limit to the hole's upper one, 10.05 − 0.2 = 9.85,
            // which gives 9.89 ± 0.04.
            var passmaß = new Passmaß_Kt_Abf(Spielpassung(), true);
            Assert.Equal(9.89, passmaß.DmResultMaßFormteil.Mittenmaß.Value, 9);
            Assert.Equal(0.04, passmaß.DmResultMaßFormteil.Abmaß.Value, 9);
            Assert.Equal(ETypeOfMaszbezugsSystem.Abf, passmaß.DmResultMaßFormteil.TypeOfMaßBezugsSystem);

            var names = new List<string>();
            passmaß.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            // Changing the reference dimension in place must trigger a recalculation: the hole
            // becomes 11.95 ... 12.05 and the shaft 11.85 ... 11.93 with centre 11.89, and both
            // the result and its text property are announced.
            passmaß.DmBezugsteilMaß.Mittenmaß = 12;
            Assert.Equal(11.89, passmaß.DmResultMaßFormteil.Mittenmaß.Value, 9);
            Assert.Contains(nameof(PassmaßBase.DmResultMaßFormteil), names);
            Assert.Contains("MaßAngabeAsText", names);

            // Widening the largest clearance only moves the shaft's lower limit, 12.05 − 0.3 =
            // 11.75. With 11.93 unchanged the centre is 11.84, the half-width 0.09 and the mean
            // clearance (0.02 + 0.3) / 2 = 0.16.
            passmaß.BezugsTeilGrößtSpielOderÜbermaß = 0.3;
            Assert.Equal(11.84, passmaß.DmResultMaßFormteil.Mittenmaß.Value, 9);
            Assert.Equal(0.09, passmaß.DmResultMaßFormteil.Abmaß.Value, 9);
            Assert.Equal(0.16, passmaß.BezugsTeilMittleresSpielOderÜbermaß.Value, 9);

            // Bezugsteil ist die Welle 12 ± 0,05: Bohrung 12,07 ... 12,25
            passmaß.BezugsTeilIstDasUmschließendeTeil = false;
            // With the shaft as reference the clearances are added to the shaft limits, 12.05 +
            // 0.02 and 11.95 + 0.3; the flag is then restored so the next step again starts from
            // the hole.
            Assert.Equal(12.16, passmaß.DmResultMaßFormteil.Mittenmaß.Value, 9);
            passmaß.BezugsTeilIstDasUmschließendeTeil = true;

            names.Clear();
            // As an interference fit the shaft lies above the hole, 12.05 + 0.02 = 12.07 and 11.95
            // + 0.3 = 12.25. That is the same centre as before, so the events are what show the
            // labels switching from clearance to interference.
            passmaß.IsSpielPassung = false;
            Assert.Equal(12.16, passmaß.DmResultMaßFormteil.Mittenmaß.Value, 9);
            Assert.Contains(nameof(PassmaßBase.KleinstSpielOderÜbermaßText), names);
            Assert.Contains(nameof(PassmaßBase.MittleresSpielOderÜbermaßText), names);
            Assert.Contains(nameof(PassmaßBase.DmResultMaßFormteil), names);

            // Ein neues Bezugsteilmaß 15 ± 0,05 ersetzt das alte: Welle 15,07 ... 15,25
            var altesMaß = passmaß.DmBezugsteilMaß;
            // Assigning a whole new reference dimension recalculates from 14.95 ... 15.05 with
            // interference still active, centre (15.07 + 15.25) / 2 = 15.16.
            passmaß.DmBezugsteilMaß = new DmToleranzMasz(new ToleranzMasz(ETypeOfMaszbezugsSystem.Abf, false) { Mittenmaß = 15, Abmaß = 0.05 }, DmToleranzMasz.ETypeOfMaßBezug.BasisMaß);
            Assert.Equal(15.16, passmaß.DmResultMaßFormteil.Mittenmaß.Value, 9);
            names.Clear();
            // Mutating the replaced object raises no event and leaves the result unchanged, so the
            // Passmaß stops listening to a dimension once it is replaced.
            altesMaß.Mittenmaß = 20;
            Assert.Empty(names);
            Assert.Equal(15.16, passmaß.DmResultMaßFormteil.Mittenmaß.Value, 9);
        }

        [Fact]
        public void KtAbf_CalcAndSetMaßangaben()
        {
            var passung = Spielpassung();
            // Turning the fixture into an interference fit before construction makes 0.02 ... 0.2
            // an interference range.
            passung.IsSpielPassung = false;
            var passmaß = new Passmaß_Kt_Abf(passung, true);
            var result = Maß(ETypeOfMaszbezugsSystem.NotDefiniert, 0, 0);

            // The method fills the passed result object in place, taking the shaft limits from the
            // hole 9.95 ... 10.05 plus the interference, and replaces the NotDefiniert reference
            // system with the Passung's Abf.
            passmaß.CalcAndSet_Maßangaben_VonSpielÜbermaße(passung, result);

            // Presspassung: Welle 10,07 ... 10,15
            Assert.Equal(10.11, result.Mittenmaß.Value, 9);
            Assert.Equal(0.04, result.Abmaß.Value, 9);
            Assert.Equal(ETypeOfMaszbezugsSystem.Abf, result.TypeOfMaßBezugsSystem);
        }

        [Fact]
        public void KtAwb_TransformedMaßeGiveTransformedSpiel()
        {
            var passmaß = new Passmaß_Kt_Awb(Spielpassung(ETypeOfMaszbezugsSystem.Awb), true);
            // Until both transformed dimensions are assigned, the transformed clearance is null.
            Assert.Null(passmaß.Transformiertes_GrößtSpielOderÜbermaß);

            passmaß.DmTransformiertesBezugsteilMaß = Maß(ETypeOfMaszbezugsSystem.Abf, 10.01, 0.06);
            passmaß.DmTransformiertesFormteilMaß = Maß(ETypeOfMaszbezugsSystem.Abf, 9.9, 0.05);

            // A transformed hole of 9.95 ... 10.07 and a shaft of 9.85 ... 9.95 give a largest
            // clearance of 10.07 − 9.85 = 0.22, a smallest of 9.95 − 9.95 = 0 and a mean of 0.11.
            // For this Awb setup with Abf transformed dimensions the different-system flag is
            // true.
            Assert.Equal(0.22, passmaß.Transformiertes_GrößtSpielOderÜbermaß.Value, 9);
            Assert.Equal(0.0, passmaß.Transformiertes_KleinstSpielOderÜbermaß.Value, 9);
            Assert.Equal(0.11, passmaß.Transformiertes_MittleresSpielOderÜbermaß.Value, 9);
            Assert.True(passmaß.UnterschiedlichesMaßbezugsSystem);
        }

        [Fact]
        public void NoKtAwb_TransformedSpielAndItsMean()
        {
            // The same check runs for the variant built with false as its second argument and Abf
            // in the Passung.
            var passmaß = new Passmaß_NoKt_Awb(Spielpassung(ETypeOfMaszbezugsSystem.Abf), false);

            passmaß.DmTransformiertesBezugsteilMaß = Maß(ETypeOfMaszbezugsSystem.Awb, 10.02, 0.05);
            passmaß.DmTransformiertesFormteilMaß = Maß(ETypeOfMaszbezugsSystem.Awb, 9.9, 0.04);

            // A hole of 9.97 ... 10.07 and a shaft of 9.86 ... 9.94 give 10.07 − 9.86 = 0.21, 9.97
            // − 9.94 = 0.03 and a mean of 0.12.
            Assert.Equal(0.21, passmaß.Transformiertes_GrößtSpielOderÜbermaß.Value, 9);
            Assert.Equal(0.03, passmaß.Transformiertes_KleinstSpielOderÜbermaß.Value, 9);
            Assert.Equal(0.12, passmaß.Transformiertes_MittleresSpielOderÜbermaß.Value, 9);

            // Reassigning both dimensions in the opposite order and with an undefined reference
            // system still yields 0.21, so neither the order of assignment nor the system value
            // enters the clearance.
            passmaß.DmTransformiertesFormteilMaß = Maß(ETypeOfMaszbezugsSystem.NotDefiniert, 9.9, 0.04);
            passmaß.DmTransformiertesBezugsteilMaß = Maß(ETypeOfMaszbezugsSystem.NotDefiniert, 10.02, 0.05);
            Assert.Equal(0.21, passmaß.Transformiertes_GrößtSpielOderÜbermaß.Value, 9);
        }

        [Fact]
        public void SpielOderÜbermaße_VonToleranzMaßen()
        {
            var passmaß = new Passmaß_Kt_Abf(Spielpassung(), true);
            var bohrung = new ToleranzMasz { Mittenmaß = 10, Abmaß = 0.05 };
            var welle = new ToleranzMasz { Mittenmaß = 9.89, Abmaß = 0.04 };

            // The two flags are passed alike, followed by the reference and the mating dimension.
            // A hole of 9.95 ... 10.05 and a shaft of 9.85 ... 9.93 give back the fixture's 0.02
            // and 0.2.
            passmaß.Calc_SpielOderÜbermaße_VonToleranzMaßen(true, true, bohrung, welle, out var kleinst, out var größt);
            Assert.Equal(0.02, kleinst.Value, 9);
            Assert.Equal(0.2, größt.Value, 9);

            // With the shaft as reference under interference the values come out as shaft minus
            // hole, 9.93 − 9.95 = −0.02 and 9.85 − 10.05 = −0.2. Negative interference therefore
            // marks actual clearance, and the more negative number is reported as kleinst.
            passmaß.Calc_SpielOderÜbermaße_VonToleranzMaßen(false, false, welle, bohrung, out kleinst, out größt);
            Assert.Equal(-0.2, kleinst.Value, 9);
            Assert.Equal(-0.02, größt.Value, 9);

            // A missing reference dimension yields null for both outputs.
            passmaß.Calc_SpielOderÜbermaße_VonToleranzMaßen(true, true, null, welle, out kleinst, out größt);
            Assert.Null(kleinst);
            Assert.Null(größt);
        }

        [Fact]
        public void PassungInfo_BohrungIsTheEnclosingPart()
        {
            var bezugsteil = Maß(ETypeOfMaszbezugsSystem.Abf, 10, 0.05);
            var result = Maß(ETypeOfMaszbezugsSystem.Abf, 9.89, 0.04);

            // With both flags true the reference dimension is placed as the hole and the result as
            // the shaft.
            var info = PassmaßBase.CreatePassungInfoTuple(true, true, bezugsteil, result);
            Assert.True(info.IsSpielPassung);
            Assert.Equal(10, info.Bohrung_Mittenmaß);
            Assert.Equal(0.04, info.Welle_Abmaß);

            // With both flags false the roles swap, so the hole takes 9.89 from the result and the
            // shaft takes Abmaß 0.05 from the reference.
            info = PassmaßBase.CreatePassungInfoTuple(false, false, bezugsteil, result);
            Assert.Equal(9.89, info.Bohrung_Mittenmaß);
            Assert.Equal(0.05, info.Welle_Abmaß);

            // A null reference dimension gives no tuple at all.
            Assert.Null(PassmaßBase.CreatePassungInfoTuple(true, true, null, result));
        }

        [Fact]
        public void Texts_TransformationAndClone()
        {
            var passmaß = new Passmaß_Kt_Abf(Spielpassung(), true);
            // A clearance fit with the hole as reference gives clearance labels and the hole-basis
            // system; the two short labels are compared to fixed German text and the rest to
            // resources.
            Assert.Equal("Größtspiel", passmaß.GrößtSpielOderÜbermaßText);
            Assert.Equal("Kleinstspiel", passmaß.KleinstSpielOderÜbermaßText);
            Assert.Equal(Resources.mittleres_Spiel, passmaß.MittleresSpielOderÜbermaßText);
            Assert.Equal(Resources.Spiel_Passung, passmaß.TypeOfPassungAsText);
            Assert.Equal(Resources.Einheitsbohrung_EB, passmaß.PassungsSystem);

            // Switching to interference with the shaft as reference changes the labels and moves
            // the fit system to shaft basis.
            passmaß.IsSpielPassung = false;
            passmaß.BezugsTeilIstDasUmschließendeTeil = false;
            Assert.Equal("Größtübermaß", passmaß.GrößtSpielOderÜbermaßText);
            Assert.Equal("Kleinstübermaß", passmaß.KleinstSpielOderÜbermaßText);
            Assert.Equal(Resources.Einheitswelle_EW, passmaß.PassungsSystem);

            // The hole-basis transformation moves the result dimension to Awb, and
            // GetTypeOfTransformation reports whichever transformation was set last.
            passmaß.SetMaßBezugssystem_BezugsteilUndResultMaß(ETypeOfTransformation.Bohrungssystem);
            Assert.Equal(ETypeOfMaszbezugsSystem.Awb, passmaß.DmResultMaßFormteil.TypeOfMaßBezugsSystem);
            Assert.Equal(ETypeOfTransformation.Bohrungssystem, passmaß.GetTypeOfTransformation());
            passmaß.SetMaßBezugssystem_BezugsteilUndResultMaß(ETypeOfTransformation.Wellensystem);
            Assert.Equal(ETypeOfTransformation.Wellensystem, passmaß.GetTypeOfTransformation());

            // Clone yields a separate Passung with its own reference dimension holding equal
            // values. It carries the interference state set earlier in this test, and its
            // reference dimension still reports Abf after the transformations.
            var clone = passmaß.Clone(passmaß.Passung);
            Assert.NotSame(passmaß.Passung, clone);
            Assert.NotSame(passmaß.Passung.PassungBezugsteilMaß, clone.PassungBezugsteilMaß);
            Assert.Equal(passmaß.Passung.PassungBezugsteilMaß.Mittenmaß, clone.PassungBezugsteilMaß.Mittenmaß);
            Assert.Equal(ETypeOfMaszbezugsSystem.Abf, clone.PassungBezugsteilMaß.TypeOfMaßBezugsSystem);
            Assert.Equal(passmaß.Passung.BezugsTeilGrößtSpielOderÜbermaß, clone.BezugsTeilGrößtSpielOderÜbermaß);
            Assert.False(clone.IsSpielPassung);
        }

        [Fact]
        public void AcDemoVersion_AcceptsOnlyMittenmaße5To55()
        {
            var provider = new AcDemoVersionProvider();
            // The demo provider is initialised with null and reports a limited version.
            provider.Init(null);
            Assert.False(provider.FullVersion);

            // Since 4 lies below the accepted range, failedInfo holds the resource message; 60
            // above the range also yields a message, while 30 inside it leaves failedInfo null.
            provider.CheckMittenmasz(4, out var failedInfo);
            Assert.Equal(Resources.In_der_DEMO_Version_werden_nur_Mittenmaße_im_Bereich_von_5___55_mm_unterstützt_, failedInfo);
            Assert.False(string.IsNullOrEmpty(failedInfo));

            provider.CheckMittenmasz(60, out failedInfo);
            Assert.NotNull(failedInfo);

            provider.CheckMittenmasz(30, out failedInfo);
            Assert.Null(failedInfo);
        }
    }
}
