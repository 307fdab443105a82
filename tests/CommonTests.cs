/*
 * Tests shared helpers: rounding to a step, pressure-unit conversion, trend detection over value
 * lists, translation of SVG text elements through a dictionary, and embedded resource strings with
 * placeholders.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GallaVex.Language.Properties;
using Telvibex.Common.Calculations;
using Telvibex.Standard.ProducerProducts;
using Xunit;

namespace PolTolerances.Tests
{
    public class CommonTests
    {
        [Fact]
        public void CommonCalculations_RoundConvertAndTrend()
        {
            // Rounds to the nearest multiple of the step: 1234 with step 100 gives 1200, and 17
            // with step 10 gives 20.
            Assert.Equal(1200, Mathematic.Round((int?)1234, 100));
            Assert.Equal(20, Mathematic.Round((int?)17, 10));
            // 1250 lies exactly halfway between multiples of 100 and is expected to become 1300,
            // so halves go up here.
            Assert.Equal(1300L, Mathematic.Round((long?)1250, 100));
            // For doubles the second argument is a number of decimal places, not a step: 1.23456
            // to two places is 1.23.
            Assert.Equal(1.23, Mathematic.Round((double?)1.23456, 2));
            Assert.Null(Mathematic.Round((int?)null, 100));
            // 2,000,000 N/m² equals 2 N/mm², a factor of 10^6.
            Assert.Equal(2.0, PressureUnits.NproM2_To_NproMM2(2000000.0));

            Assert.Equal(ValuesTrendHelper.ETrendDirection.Steigend, ValuesTrendHelper.GetTrend(new List<double> { 1, 2, 3 }));
            Assert.Equal(ValuesTrendHelper.ETrendDirection.Fallend, ValuesTrendHelper.GetTrend(new List<double> { 3, 2, 1 }));
            Assert.Equal(ValuesTrendHelper.ETrendDirection.Neutral, ValuesTrendHelper.GetTrend(new List<double> { 2, 2, 2 }));
            // A single value has no trend, and the call throws ArgumentException.
            Assert.Throws<ArgumentException>(() => ValuesTrendHelper.GetTrend(new List<double> { 1 }));
        }

        [Fact]
        public void SvgTexts_AreFoundAndTranslated_TitleReportedOnce()
        {
            var svg = "<svg>\n" +
                      "<text x=\"50\" text-anchor=\"middle\">Bohrung</text>\n" +
                      "<text x=\"50\" text-anchor=\"middle\">Spiel</text>\n" +
                      "<text x=\"50\" text-anchor=\"middle\" font-size=\"10\">Welle</text>\n" +
                      "</svg>";
            // Only Bohrung and Welle have translations; Spiel is expected to stay as it is.
            var translator = new SvgImageTextTranslator(new Dictionary<string, string> { { "Bohrung", "Hole" }, { "Welle", "Shaft" } });

            Assert.Equal(new List<string> { "Bohrung", "Spiel", "Welle" }, translator.GetTextParts(svg));

            var titles = new List<string>();
            // The callback gets each reported German/English pair. The expected list holds only
            // Bohrung=Hole, even though Welle is also translated; Welle's element differs by its
            // font-size attribute.
            var english = translator.ReplaceWithEnglishText(svg, (de, en) => titles.Add(de + "=" + en));

            Assert.Equal(new List<string> { "Hole", "Spiel", "Shaft" }, translator.GetTextParts(english));
            Assert.Equal(new List<string> { "Bohrung=Hole" }, titles);
        }

        [Fact]
        public void Resources_AreEmbeddedAndFormattable()
        {
            // The invariant culture makes the placeholder render 0.04 with a dot.
            CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;

            Assert.Equal("Spritzgießen", Resources.Spritzgiessen);
            Assert.Equal("Das funktional erforderliche Abmaß von 0.04 mm ist unter den gegebenen Anwendungsbedingungen nicht realisierbar!",
                string.Format(Resources.Das_funktional_erforderliche_Abmaß_von____mm_ist_unter_den_gegebenen_Anwendungsbedingungen_nicht_realisierbar_, 0.04));
        }
    }
}
