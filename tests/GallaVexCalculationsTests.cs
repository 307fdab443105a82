/*
 * Tests the tolerance calculations. It covers converting a dimension between ABF and AWB, either
 * from a list of dimension changes or from a given shift and spread; the message when a required
 * deviation cannot be met; percentage limits for post-shrinkage, swelling, thermal expansion and
 * contraction; thermal expansion coefficients from modulus or Shore hardness; and fit dimensions.
 * Expected numbers are compared to the stated number of decimal places.
 */
using System.Collections.Generic;
using System.Globalization;
using GallaVex.Calculations;
using GallaVex.DataModel;
using Telvibex.Constants.Enums;
using Xunit;
using static GallaVex.DataModel.MaßÄnderung;

namespace PolTolerances.Tests
{
    public class GallaVexCalculationsTests
    {
        /// <summary>
        /// Builds a new list on each call, so no test sees objects changed by another. Heat adds up
        /// to 0.4 %, and post-shrinkage removes up to 0.2 %, both starting from 0 %.
        /// </summary>
        private static List<MaßÄnderung> ZweiMaßÄnderungen() => new List<MaßÄnderung>
        {
            new MaßÄnderung { TypeOfMaßÄnderung = ETypeOfMaßÄnderung.WaermeDehnung, MinProzent = 0, MaxProzent = 0.4, Maszvergroesserung = true },
            new MaßÄnderung { TypeOfMaßÄnderung = ETypeOfMaßÄnderung.Nachschwindung, MinProzent = 0, MaxProzent = 0.2, Maszvergroesserung = false },
        };

        [Fact]
        public void AbfToAwbAndBack_WithMaßÄnderungen()
        {
            // Verschiebung +0,2 % - 0,1 % = 0,1 %, Streuung sqrt((0,4² + 0,2²) / 2) %
            AwbAbfCalculations.Awb_Calculation(ZweiMaßÄnderungen(), 30, 0.1, out var awbMittenmaß, out var awbAbmaß, out var failedInfo);
            // A 0.1 % shift of 30 gives 30.03.
            Assert.Equal(30.03, awbMittenmaß.Value, 6);
            // 0.110680 equals sqrt(0.1² + 0.047434²), where 0.047434 is half of 0.316228 % of 30.
            Assert.Equal(0.110680, awbAbmaß.Value, 6);
            Assert.Null(failedInfo);

            // Converting back from AWB to ABF must return the original 30 ± 0.1, with no minimum
            // reported.
            Assert.True(AwbAbfCalculations.Abf_Calculation(ZweiMaßÄnderungen(), awbMittenmaß, awbAbmaß, out var abfMittenmaß, out var abfAbmaß, out failedInfo, out var mindest));
            Assert.Equal(30, abfMittenmaß.Value, 6);
            Assert.Equal(0.1, abfAbmaß.Value, 6);
            Assert.Null(mindest);

            // This overload takes the shift of 0.1 % and the spread of 0.316228 % directly, and
            // must match the list-based result.
            AwbAbfCalculations.Awb_Calculation(0.1, 0.316228, 30, 0.1, out var awbMittenmaß2, out var awbAbmaß2, out _);
            Assert.Equal(30.03, awbMittenmaß2.Value, 6);
            Assert.Equal(0.110680, awbAbmaß2.Value, 6);
            Assert.True(AwbAbfCalculations.Abf_Calculation(0.1, 0.316228, awbMittenmaß2, awbAbmaß2, out var abfMittenmaß2, out var abfAbmaß2, out _, out _));
            // The spread literal 0.316228 is sqrt(0.1) rounded to six places; the round trip here
            // is checked to 5 places.
            Assert.Equal(30, abfMittenmaß2.Value, 5);
            Assert.Equal(0.1, abfAbmaß2.Value, 5);
        }

        [Fact]
        public void Abf_NotRealizable_GivesMessageAndMinimum()
        {
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            // The required deviation of 0.04 lies below the reported minimum of 0.047434, so the
            // conversion fails.
            Assert.False(AwbAbfCalculations.Abf_Calculation(ZweiMaßÄnderungen(), 30.03, 0.04, out _, out _, out var failedInfo, out var mindest));
            Assert.Equal(0.047434, mindest.Value, 6);
            Assert.StartsWith("Das funktional erforderliche Abmaß von 0.04 mm ist unter den gegebenen Anwendungsbedingungen nicht realisierbar!", failedInfo);
            // The minimum appears in the message with four decimals, as 0.0474.
            Assert.Contains("Mindestens erforderlich wäre ein Funktionsabmaß (unter AWB) von 0.0474", failedInfo);

            // The overload that takes shift and spread fails in the same way for the same input.
            Assert.False(AwbAbfCalculations.Abf_Calculation(0.1, 0.316228, 30.03, 0.04, out _, out _, out failedInfo, out _));
            Assert.NotNull(failedInfo);
        }

        [Fact]
        public void NoMaßÄnderungen_KeepsValues()
        {
            // With an empty change list, the centre dimension and deviation pass through unchanged
            // in both directions.
            AwbAbfCalculations.Awb_Calculation(new List<MaßÄnderung>(), 30, 0.1, out var awbMittenmaß, out var awbAbmaß, out _);
            Assert.Equal(30, awbMittenmaß);
            Assert.Equal(0.1, awbAbmaß);

            Assert.True(AwbAbfCalculations.Abf_Calculation(new List<MaßÄnderung>(), 30, 0.1, out var abfMittenmaß, out var abfAbmaß, out _, out _));
            Assert.Equal(30, abfMittenmaß.Value, 9);
            Assert.Equal(0.1, abfAbmaß.Value, 9);

            // A null centre dimension gives a null AWB centre dimension.
            AwbAbfCalculations.Awb_Calculation(ZweiMaßÄnderungen(), null, 0.1, out awbMittenmaß, out awbAbmaß, out _);
            Assert.Null(awbMittenmaß);
        }

        [Fact]
        public void Nachschwindung_PerPolymerStruktur()
        {
            // The expected maxima equal the second argument times the fourth: 0.5 × 0.2 = 0.1 and
            // 1.5 × 0.2 = 0.3. The minimum is 0.
            Calculations.CalculationNachschwindung(EPolymerStruktur.amorph, 0.5, null, 0.2, out var min, out var max);
            Assert.Equal(0, min);
            Assert.Equal(0.1, max.Value, 9);

            Calculations.CalculationNachschwindung(EPolymerStruktur.halbkristallin, 1.5, null, 0.2, out _, out max);
            Assert.Equal(0.3, max.Value, 9);

            // For elastic polymers the third argument is required; when it is null, both limits
            // are null.
            Calculations.CalculationNachschwindung(EPolymerStruktur.elastisch, 0.5, null, 1.5, out min, out max);
            Assert.Null(min);
            Assert.Null(max);

            Calculations.CalculationNachschwindung(EPolymerStruktur.elastisch, 0.5, 0.25, 1.5, out _, out max);
            Assert.Equal(2.5, max.Value, 9);

            // A null polymer structure gives no maximum.
            Calculations.CalculationNachschwindung(null, 0.5, null, 0.2, out _, out max);
            Assert.Null(max);
        }

        [Fact]
        public void Quellung_DependsOnTypeOfMaße()
        {
            // A functional dimension gets a maximum of 0.1 with these inputs; a wall-thickness
            // dimension gets twice that, 0.2.
            Calculations.CalculationQuellung(ETypeOfMaße.FunktionsMaß, 1, 8, out var min, out var max);
            Assert.Equal(0, min);
            Assert.Equal(0.1, max.Value, 9);

            Calculations.CalculationQuellung(ETypeOfMaße.WanddickenMaß, 1, 8, out _, out max);
            Assert.Equal(0.2, max.Value, 9);
        }

        [Fact]
        public void WaermeDehnungUndKontraktion_OnlyOnTheirSideOf23Grad()
        {
            // The expected values equal the temperature difference from 23 times the coefficient,
            // divided by 10,000: (73 − 23) × 100 gives 0.5.
            Calculations.CalculationWaermedehnung(73, 100, out var min, out var max);
            Assert.Equal(0, min);
            Assert.Equal(0.5, max.Value, 9);
            // At 20, below 23, expansion gives no values.
            Calculations.CalculationWaermedehnung(20, 100, out min, out max);
            Assert.Null(min);
            Assert.Null(max);

            // (23 − (−17)) × 100 / 10,000 gives 0.4.
            Calculations.CalculationWaermeKontraktion(-17, 100, out min, out max);
            Assert.Equal(0, min);
            Assert.Equal(0.4, max.Value, 9);
            // At 30, above 23, contraction gives no values.
            Calculations.CalculationWaermeKontraktion(30, 100, out min, out max);
            Assert.Null(min);
            Assert.Null(max);
        }

        [Fact]
        public void WaermeDehnzahl_ByEmodulAndShoreHaerte()
        {
            // A lower modulus yields a higher coefficient: 2000 gives 95.635 and 100 gives
            // 215.793.
            Assert.Equal(95.635, Calculations.CalcWaermeDehnzahlByEmodul(2000).Value, 3);
            Assert.Equal(215.793, Calculations.CalcWaermeDehnzahlByEmodul(100).Value, 3);
            Assert.Null(Calculations.CalcWaermeDehnzahlByEmodul(null));

            // Kunz/Studer: Shore A 70 -> E0 ≈ 10,1 N/mm², Shore D 40 (= Shore A 90) -> E0 ≈ 29,8 N/mm²
            Assert.Equal(307.464, Calculations.CalcWaermeDehnzahlByShoreHaerte(70, false).Value, 3);
            Assert.Equal(264.175, Calculations.CalcWaermeDehnzahlByShoreHaerte(40, true).Value, 3);
            Assert.Null(Calculations.CalcWaermeDehnzahlByShoreHaerte(null, true));
        }

        /// <summary>
        /// Runs every combination of fit kind and which part encloses the other.
        /// </summary>
        [Theory]
        [InlineData(true, true)]
        [InlineData(true, false)]
        [InlineData(false, true)]
        [InlineData(false, false)]
        public void ResultierendeMaße_GiveBackTheirSpielOderÜbermaß(bool isSpielPassung, bool bezugsteilIstUmschließend)
        {
            // Reference part of 10 ± 0.05.
            var bezugsteil = new ToleranzMasz { Mittenmaß = 10, Abmaß = 0.05 };

            // Fit limits of 0.02 and 0.2 yield the size range of the mating part; the method
            // reports success and a range whose smallest value is below its largest.
            var ok = isSpielPassung
                ? Calculations.CalcResultierendenMaßeFürSpielpassung(bezugsteilIstUmschließend, bezugsteil, 0.02, 0.2, out var kleinstMaß, out var größtMaß)
                : Calculations.CalcResultierendenMaßeFürPresspassung(bezugsteilIstUmschließend, bezugsteil, 0.02, 0.2, out kleinstMaß, out größtMaß);
            Assert.True(ok);
            Assert.True(kleinstMaß < größtMaß);

            // Rebuilds the range as centre ± half-width: limits a and b become (a + b) / 2 ± (b −
            // a) / 2.
            var resultMaß = new ToleranzMasz { Mittenmaß = (kleinstMaß + größtMaß) / 2, Abmaß = (größtMaß - kleinstMaß) / 2 };
            Calculations.CalcPassungsAngaben(bezugsteilIstUmschließend, isSpielPassung, bezugsteil, resultMaß, out var größt, out var kleinst);

            // The round trip must give back exactly the 0.2 and 0.02 passed in.
            Assert.Equal(0.2, größt.Value, 9);
            Assert.Equal(0.02, kleinst.Value, 9);
        }

        [Fact]
        public void ResultierendeMaße_NeedAllValues()
        {
            // A reference part without an Abmaß makes the calculation return false.
            Assert.False(Calculations.CalcResultierendenMaßeFürSpielpassung(true, new ToleranzMasz { Mittenmaß = 10 }, 0.02, 0.2, out _, out _));
            // A null smallest limit also makes it return false.
            Assert.False(Calculations.CalcResultierendenMaßeFürPresspassung(true, new ToleranzMasz { Mittenmaß = 10, Abmaß = 0.05 }, null, 0.2, out _, out _));

            // An empty resulting dimension gives null for both fit values.
            Calculations.CalcPassungsAngaben(true, true, new ToleranzMasz { Mittenmaß = 10, Abmaß = 0.05 }, new ToleranzMasz(), out var größt, out var kleinst);
            Assert.Null(größt);
            Assert.Null(kleinst);
        }
    }
}
