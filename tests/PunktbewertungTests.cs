/*
 * Checks the point rating of a moulded part, where four choices (process, material stiffness,
 * processing shrinkage and shrinkage differences) each score points and their sum gives the
 * tolerance group. The helpers build a MethodePunktbewertung and copy its four choices into
 * ParamsPunktbewertung. Each case can thus run both through the method object and through
 * DinIso20457.GetToleranzGruppe, and the two must agree. Further tests cover the lower clamp of
 * the group, the fixed result for Rotationsformen, null on a missing choice and the list of
 * decisions built from resources.
 */
using GallaVex.Language.Properties;
using PolTolerances.Domain;
using PolTolerances.Shared.Logic;
using PolTolerances.Shared.Logic.Tuples;
using Xunit;
using static PolTolerances.Domain.MethodePunktbewertung;
using static PolTolerances.Domain.ZuordnungsMethode;

namespace PolTolerances.Tests
{
    public class PunktbewertungTests
    {
        private static MethodePunktbewertung Bewertung(EFertigungsVerfahren? verfahren, EFormstoffSteifigkeit? steifigkeit, EVerarbeitungsSchwindung? schwindung, ESchwindungsUnterschiede? unterschiede) =>
            new MethodePunktbewertung
            {
                TypeOfFertigungsverfahren = verfahren,
                TypeOfFormstoffSteifigkeit = steifigkeit,
                RangeOfVerarbeitungsSchwindung = schwindung,
                TypeOfSchwindungsUnterschiede = unterschiede,
            };

        /// <summary>
        /// The method's RangeOfVerarbeitungsSchwindung is copied to the parameter's
        /// TypeOfVerarbeitungsSchwindung, because the property names differ between the two types.
        /// </summary>
        private static ParamsPunktbewertung Params(MethodePunktbewertung m) => new ParamsPunktbewertung
        {
            TypeOfFertigungsverfahren = m.TypeOfFertigungsverfahren,
            TypeOfFormstoffSteifigkeit = m.TypeOfFormstoffSteifigkeit,
            TypeOfVerarbeitungsSchwindung = m.RangeOfVerarbeitungsSchwindung,
            TypeOfSchwindungsUnterschiede = m.TypeOfSchwindungsUnterschiede,
        };

        /// <summary>
        /// Discards the four single scores and returns only the group, or null.
        /// </summary>
        private static int? ToleranzGruppe(MethodePunktbewertung m) => DinIso20457.GetToleranzGruppe(Params(m), out _, out _, out _, out _);

        [Fact]
        public void Punktbewertung_SumOfFourPointsIsTheToleranzGruppe()
        {
            var bewertung = Bewertung(EFertigungsVerfahren.Spritzgiessen, EFormstoffSteifigkeit.EModulGroesser30Bis1200,
                                      EVerarbeitungsSchwindung.Von0Komma5Bis1Prozent, ESchwindungsUnterschiede.AbweichungKleinerGleich20Prozent);

            Assert.True(bewertung.AllInputsValid());
            // The points 1 + 2 + 1 + 2 = 6 must show the same split in the out values and in the
            // four single rating methods.
            Assert.Equal(6, bewertung.GetGesamPunktzahlUndEinzelPunktzahlen(out var p1, out var p2, out var p3, out var p4));
            Assert.Equal(new int?[] { 1, 2, 1, 2 }, new[] { p1, p2, p3, p4 });
            Assert.Equal(new int?[] { 1, 2, 1, 2 }, new[] { bewertung.BewertungFertigungsverfahren(), bewertung.BewertungDerFormstoffSteifigkeit(),
                                                           bewertung.BewertungRechenwertVerarbeitungsSchwindung(), bewertung.BewertungSchwindungsunterschiede() });

            // The standard's path must reproduce both the total and the single points from the
            // copied parameters.
            Assert.Equal(6, DinIso20457.GetToleranzGruppe(Params(bewertung), out var q1, out var q2, out var q3, out var q4));
            Assert.Equal(new int?[] { 1, 2, 1, 2 }, new[] { q1, q2, q3, q4 });
        }

        [Fact]
        public void ToleranzGruppe_IsClampedTo4To9_AndSamePointsInBothPaths()
        {
            var fein = Bewertung(EFertigungsVerfahren.Spritzpressen, EFormstoffSteifigkeit.EModulGroesser1200,
                                 EVerarbeitungsSchwindung.Kleiner0Komma5Prozent, ESchwindungsUnterschiede.AbweichungKleinerGleich10Prozent);
            // These choices sum to only 3, so the group is raised to 4, while the total from the
            // method object stays unclamped.
            Assert.Equal(3, fein.GetGesamPunktzahlUndEinzelPunktzahlen(out _, out _, out _, out _));
            Assert.Equal(4, ToleranzGruppe(fein));

            var grob = Bewertung(EFertigungsVerfahren.Fliesspressen, EFormstoffSteifigkeit.EModulKleiner3,
                                 EVerarbeitungsSchwindung.Groesser2Prozent, ESchwindungsUnterschiede.AbweichungGroesser20Prozent);
            // The coarsest choices reach 9, which is kept as the group, and the mixed case gives 8
            // in both paths.
            Assert.Equal(9, grob.GetGesamPunktzahlUndEinzelPunktzahlen(out _, out _, out _, out _));
            Assert.Equal(9, ToleranzGruppe(grob));

            var mittel = Bewertung(EFertigungsVerfahren.Formpressen, EFormstoffSteifigkeit.EModul3bis30,
                                   EVerarbeitungsSchwindung.Von1Bis2Prozent, ESchwindungsUnterschiede.AbweichungKleinerGleich10Prozent);
            Assert.Equal(8, mittel.GetGesamPunktzahlUndEinzelPunktzahlen(out _, out _, out _, out _));
            Assert.Equal(8, ToleranzGruppe(mittel));

            var spritzpraegen = Bewertung(EFertigungsVerfahren.Spritzpraegen, EFormstoffSteifigkeit.EModulGroesser30Bis1200,
                                          EVerarbeitungsSchwindung.Von0Komma5Bis1Prozent, ESchwindungsUnterschiede.AbweichungKleinerGleich20Prozent);
            // Stiffness, shrinkage and differences score 2, 1 and 2 as in the first test, so a
            // group of 6 means Spritzpraegen counts the same as Spritzgiessen.
            Assert.Equal(6, ToleranzGruppe(spritzpraegen));
        }

        [Fact]
        public void Rotationsformen_Gives9_MissingChoiceGivesNull()
        {
            // Rotationsformen needs no further choices: total and group are both 9, although the
            // process alone yields no single score.
            var rotation = Bewertung(EFertigungsVerfahren.Rotationsformen, null, null, null);
            Assert.Equal(9, rotation.GetGesamPunktzahlUndEinzelPunktzahlen(out _, out _, out _, out _));
            Assert.Equal(9, ToleranzGruppe(rotation));
            Assert.Null(rotation.BewertungFertigungsverfahren());

            // Only the shrinkage choice is missing, yet every result is null, including the single
            // score of the process that was chosen.
            var unvollständig = Bewertung(EFertigungsVerfahren.Spritzgiessen, EFormstoffSteifigkeit.EModul3bis30, null, ESchwindungsUnterschiede.AbweichungGroesser20Prozent);
            Assert.False(unvollständig.AllInputsValid());
            Assert.Null(unvollständig.GetGesamPunktzahlUndEinzelPunktzahlen(out var p1, out _, out _, out _));
            Assert.Null(p1);
            Assert.Null(ToleranzGruppe(unvollständig));
        }

        [Fact]
        public void ListeDerEntscheidungen_ComesFromTheResources()
        {
            var bewertung = Bewertung(EFertigungsVerfahren.Spritzgiessen, EFormstoffSteifigkeit.EModulGroesser1200,
                                      EVerarbeitungsSchwindung.Groesser2Prozent, ESchwindungsUnterschiede.AbweichungKleinerGleich10Prozent);

            // The entries follow the fixed order of process, stiffness, shrinkage and differences,
            // each as a label with the chosen text; the last text comes from the resources.
            Assert.Equal(new[]
            {
                "Fertigungsverfahren: Spritzgießen",
                "Formstoffsteifigkeit: E-Modul > 1200 N/mm²",
                "Verarbeitungsschwindung: >2%",
                "Berücksichtigung der Schwindungsunterschiede: " + Resources.SWUnterschiedeGenauKleiner10Prozent,
            }, bewertung.GetListeDerEntscheidungen());
            Assert.Equal("Punktbewertung", bewertung.Name);
            // Name is a fixed German display name for each assignment method.
            Assert.Equal("Zuordnungshilfen", new MethodeZuordnungsHilfen().Name);
        }
    }
}
