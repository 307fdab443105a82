/*
 * xUnit tests for the moulding-compound groups (FormmasseGruppe subclasses). For each group they
 * check the four ratings it derives from its inputs, the tolerance group DinIso20457 computes from
 * them, the list of open tasks, and the decision texts. Groups come from CreateInstance (used via
 * using static) or are constructed directly. The tests then set properties and read ratings, so
 * each assertion reflects the property values set just before it. One test also shows that
 * GetInputs/SetInputs round-trips a group and that ResetForNewProject empties it again.
 */
using System.Collections.Generic;
using GallaVex.Language.Properties;
using PolTolerances.Definitions;
using PolTolerances.Domain;
using PolTolerances.Shared.Logic;
using Xunit;
using static PolTolerances.Domain.FormmasseGruppe;
using static PolTolerances.Domain.MethodeZuordnungsHilfen;
using static PolTolerances.Domain.ZuordnungsMethode;

namespace PolTolerances.Tests
{
    public class ZuordnungsHilfenTests
    {
        /// <summary>
        /// Collects the four ratings in a fixed order: manufacturing process, material stiffness,
        /// processing shrinkage, shrinkage differences. The fixed order lets whole arrays be
        /// compared element by element with Assert.Equal, and a null entry marks a rating whose
        /// inputs are still missing.
        /// </summary>
        private static int?[] Bewertungen(FormmasseGruppe g) => new[]
        {
            g.BewertungFertigungsverfahren(), g.BewertungDerFormstoffSteifigkeit(),
            g.BewertungRechenwertVerarbeitungsSchwindung(), g.BewertungSchwindungsunterschiede()
        };

        /// <summary>
        /// Discards the four out values and keeps only the resulting tolerance group. The result is
        /// null for a null group and for a reset group, so callers compare against int? rather than
        /// int.
        /// </summary>
        private static int? ToleranzGruppe(FormmasseGruppe g) => DinIso20457.GetToleranzGruppe(g, out _, out _, out _, out _);

        [Fact]
        public void ZuordnungsHilfe_GivesPointsAndToleranzGruppePerFormmasseGruppe()
        {
            // CreateInstance returns the base type, so the cast is needed to reach the
            // group-specific input properties set below.
            var amorph = (FmGruppeAmorpheThermoplaste)CreateInstance(EFormmasseGruppe.AmorpheThermoplaste);
            amorph.FertigungsVerfahren = EFertigungsVerfahren.Spritzgiessen;
            amorph.SchwindungsAnisotropieGruppe = ESchwindungsAnisotropieGruppe.Ohne;
            amorph.SchwindungsAnisotropieBereich = ESchwindungsAnisotropieBereich.OhneGroesser0Komma5ProzentMax10Prozent;

            var methode = new MethodeZuordnungsHilfen { FormMasseGruppe = amorph };
            // The total of 4 is the sum of the four single scores 1+1+1+1 that are returned
            // through the out parameters.
            Assert.Equal(4, methode.GetGesamPunktzahlUndEinzelPunktzahlen(out var p1, out var p2, out var p3, out var p4));
            Assert.Equal(new int?[] { 1, 1, 1, 1 }, new[] { p1, p2, p3, p4 });
            // The method object gives the same shrinkage-difference score as p4, taken from the
            // group assigned to it.
            Assert.Equal(1, methode.BewertungSchwindungsunterschiede());
            // With every input of the amorphous group set, the method reports its inputs as
            // complete.
            Assert.True(methode.AllInputsValid());
            Assert.Equal(4, ToleranzGruppe(amorph));
            // The decision list holds the group text, then the process as plain text, then one
            // resource text each for the anisotropy group and range, in that order.
            Assert.Equal(new List<string> { Resources.FmGruppeAmorpheTP, "Spritzgießen", Resources.FMasseOhneSwAnisotropie,
                                            Resources.VSchwindungGroesser0Komma5ProzentMitUnterscheidenMax10Prozent }, methode.GetListeDerEntscheidungen());

            var teilkrist = (FmGruppeTeilkristThermoplaste)CreateInstance(EFormmasseGruppe.TeilkristallineThermoplaste);
            teilkrist.FormmasseMitFuellUndVerstaerkungsStoffe = false;
            teilkrist.IsEModulGroesserGleich1200 = false;
            teilkrist.VerarbeitungsSchindungOhneFuellUndVerstStoffe = EVerarbSchwindingOhneFuellUndVerstStoffe.Groesser2Prozent;
            teilkrist.IsSchwindungsUnterschiedeGroesser10Prozent = true;
            // Trace: without fillers and with E-modulus under 1200, stiffness scores 2. Shrinkage
            // above 2 % scores 3, and differences above 10 % score 2. The sum of 8 gives tolerance
            // group 8.
            Assert.Equal(new int?[] { 1, 2, 3, 2 }, Bewertungen(teilkrist));
            Assert.Equal(8, ToleranzGruppe(teilkrist));

            var weich = (FmGruppeWeichelastischeTpUndTpe)CreateInstance(EFormmasseGruppe.WeichelastischeTpUndTpe);
            weich.Haerte = EHaerte.ShoreA50Bis90;
            weich.IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent = true;
            weich.IsSchwindungsanisotropieNennenswert = true;
            // Shore A 50 to 90 gives stiffness 3. Together with the other scores the sum is
            // 1+3+2+2=8, which yields tolerance group 8.
            Assert.Equal(new int?[] { 1, 3, 2, 2 }, Bewertungen(weich));
            Assert.Equal(8, ToleranzGruppe(weich));
            // Only the hardness changes here, yet both stiffness (3→4) and shrinkage (2→3) move.
            // The sum of 10 still gives tolerance group 9, so the result is held at 9 in this
            // case.
            weich.Haerte = EHaerte.ShoreAKleiner50;
            Assert.Equal(new int?[] { 1, 4, 3, 2 }, Bewertungen(weich));
            Assert.Equal(9, ToleranzGruppe(weich));

            var lcp = (FmGruppeLCP)CreateInstance(EFormmasseGruppe.LCP);
            lcp.VerarbeitungsSchwindungKleiner0Komma5Prozent = true;
            // Shrinkage below 0.5 % scores 0. The sum is 1+1+0+1=3, yet the tolerance group is 4,
            // so the low end is held at 4 here.
            Assert.Equal(new int?[] { 1, 1, 0, 1 }, Bewertungen(lcp));
            Assert.Equal(4, ToleranzGruppe(lcp));

            var gmt = (FmGruppeGMT)CreateInstance(EFormmasseGruppe.GMT);
            gmt.FertigungsVerfahren = EFertigungsVerfahren.Formpressen;
            gmt.VerarbeitungsSchwindungKleiner0Komma5Prozent = false;
            gmt.SchwindungsAnisotropieKannKompensiertWerden = false;
            Assert.Equal(new int?[] { 2, 1, 1, 2 }, Bewertungen(gmt));
            // Compression moulding scores 2 for the process. With non-compensable anisotropy the
            // sum is 2+1+1+2=6, which gives group 6.
            Assert.Equal(6, ToleranzGruppe(gmt));

            var duro = (FmGruppeDuroplaste)CreateInstance(EFormmasseGruppe.Duroplaste);
            duro.FertigungsVerfahren = EFertigungsVerfahren.Formpressen;
            duro.VerarbeitungsSchwindungKleiner0Komma5Prozent = false;
            duro.SchwindungsUnterschiedeBeGroesser0Komma5Prozent = EDuroplasteSchwindungUnterschiede.GroesserGleich30Prozent;
            Assert.Equal(new int?[] { 2, 1, 1, 3 }, Bewertungen(duro));
            // Differences of at least 30 % score 3 for the thermosets. The sum is 2+1+1+3=7, which
            // gives group 7.
            Assert.Equal(7, ToleranzGruppe(duro));

            // The undefined group yields no instance, and a null group yields no tolerance group.
            Assert.Null(CreateInstance(EFormmasseGruppe.Undef));
            Assert.Null(ToleranzGruppe(null));
        }

        [Fact]
        public void Branches_OfTheGroups()
        {
            // Built directly instead of through CreateInstance. This covers branches not reached
            // in the first test.
            var amorph = new FmGruppeAmorpheThermoplaste
            {
                FertigungsVerfahren = EFertigungsVerfahren.Spritzpraegen,
                SchwindungsAnisotropieGruppe = ESchwindungsAnisotropieGruppe.Mit,
                SchwindungsAnisotropieBereich = ESchwindungsAnisotropieBereich.MitKleiner0Komma5Prozent
            };
            // Injection-compression moulding scores like injection moulding. An anisotropic
            // compound with shrinkage below 0.5 % gives shrinkage 0 and differences 3.
            Assert.Equal(new int?[] { 1, 1, 0, 3 }, Bewertungen(amorph));
            amorph.FertigungsVerfahren = EFertigungsVerfahren.Formpressen;
            // Compression moulding is not a valid process for amorphous thermoplastics, so the
            // process rating becomes null.
            Assert.Null(amorph.BewertungFertigungsverfahren());

            var teilkrist = new FmGruppeTeilkristThermoplaste
            {
                FormmasseMitFuellUndVerstaerkungsStoffe = true,
                MaxVerarbeitungsSchwindungGroesser0Komma5 = true,
                IsSchwindungsUnterschiedeGroesser10Prozent = false
            };
            Assert.Equal(new int?[] { 1, 1, 0, 3 }, Bewertungen(teilkrist));
            // Marking the anisotropy as not significant lowers the difference score from 3 to 2.
            teilkrist.IsSchwindungsanisotropieNichtNennenswert = true;
            Assert.Equal(2, teilkrist.BewertungSchwindungsunterschiede());
            // With maximum shrinkage no longer above 0.5 %, the shrinkage score stays 0 and the
            // difference score stays at 2.
            teilkrist.MaxVerarbeitungsSchwindungGroesser0Komma5 = false;
            Assert.Equal(new int?[] { 1, 1, 0, 2 }, Bewertungen(teilkrist));

            var duro = new FmGruppeDuroplaste { FertigungsVerfahren = EFertigungsVerfahren.Spritzgiessen, VerarbeitungsSchwindungKleiner0Komma5Prozent = true };
            Assert.Equal(new int?[] { 1, 1, 0, 2 }, Bewertungen(duro));
            // Once shrinkage is not below 0.5 %, the thermoset difference score needs the extra
            // enum choice and stays null until it is set.
            duro.VerarbeitungsSchwindungKleiner0Komma5Prozent = false;
            Assert.Null(duro.BewertungSchwindungsunterschiede());
            duro.SchwindungsUnterschiedeBeGroesser0Komma5Prozent = EDuroplasteSchwindungUnterschiede.Ca10Prozent;
            Assert.Equal(1, duro.BewertungSchwindungsunterschiede());

            var gmt = new FmGruppeGMT { VerarbeitungsSchwindungKleiner0Komma5Prozent = true };
            Assert.Equal(new int?[] { 2, 1, 0, 2 }, Bewertungen(gmt));
            // GMT and LCP behave alike here. Above 0.5 % shrinkage the difference score is null
            // until compensability is answered: compensable gives 1, non-compensable gives 2.
            gmt.VerarbeitungsSchwindungKleiner0Komma5Prozent = false;
            Assert.Null(gmt.BewertungSchwindungsunterschiede());
            gmt.SchwindungsAnisotropieKannKompensiertWerden = true;
            Assert.Equal(1, gmt.BewertungSchwindungsunterschiede());

            var lcp = new FmGruppeLCP { VerarbeitungsSchwindungKleiner0Komma5Prozent = false };
            Assert.Null(lcp.BewertungSchwindungsunterschiede());
            lcp.SchwindungsAnisotropieKannKompensiertWerden = false;
            Assert.Equal(new int?[] { 1, 1, 1, 2 }, Bewertungen(lcp));

            var weich = new FmGruppeWeichelastischeTpUndTpe { Haerte = EHaerte.ShoreDGroesser35, IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent = false };
            // Shore D above 35 scores stiffness 2. Shrinkage under 1.5 % gives 2, and the
            // difference score is 1.
            Assert.Equal(new int?[] { 1, 2, 2, 1 }, Bewertungen(weich));
        }

        [Fact]
        public void OffeneAufgaben_ListWhatIsMissing()
        {
            // The list covers every group that CreateInstance can build. Each fresh, unfilled
            // instance must report at least one open task.
            foreach (var typ in new[] { EFormmasseGruppe.AmorpheThermoplaste, EFormmasseGruppe.TeilkristallineThermoplaste, EFormmasseGruppe.WeichelastischeTpUndTpe,
                                        EFormmasseGruppe.LCP, EFormmasseGruppe.GMT, EFormmasseGruppe.Duroplaste })
            {
                Assert.NotEmpty(CreateInstance(typ).OffeneAufgaben());
            }

            var teilkrist = new FmGruppeTeilkristThermoplaste { FormmasseMitFuellUndVerstaerkungsStoffe = false };
            // Without fillers, the open tasks are exactly these three short descriptions, in this
            // order. The first asks for the E-modulus decision.
            Assert.Equal(new[] { "EModulGrößerOderKleiner1200", "VerarbeitungsSchwindung", "Angaben_Schwindungsunterschieden_machen" },
                         teilkrist.OffeneAufgaben().ConvertAll(a => a.Kurzbeschreibung));

            var duro = new FmGruppeDuroplaste { FertigungsVerfahren = EFertigungsVerfahren.Formpressen, VerarbeitungsSchwindungKleiner0Komma5Prozent = false };
            // Assert.Single both checks that there is exactly one open task and returns it. The
            // one task left is the anisotropy decision for shrinkage above 0.5 %.
            Assert.Equal("EntscheidungSchwAnisotropie", Assert.Single(duro.OffeneAufgaben()).Kurzbeschreibung);
            duro.SchwindungsUnterschiedeBeGroesser0Komma5Prozent = EDuroplasteSchwindungUnterschiede.Ca20Prozent;
            // Setting that last choice clears every open task. The GMT case shows that small
            // shrinkage alone leaves none either.
            Assert.Empty(duro.OffeneAufgaben());
            Assert.Empty(new FmGruppeGMT { FertigungsVerfahren = EFertigungsVerfahren.Formpressen, VerarbeitungsSchwindungKleiner0Komma5Prozent = true }.OffeneAufgaben());

            var weich = new FmGruppeWeichelastischeTpUndTpe { Haerte = EHaerte.ShoreA50Bis90, IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent = true };
            Assert.Empty(weich.OffeneAufgaben());
        }

        [Fact]
        public void SetInputsOfGetInputs_RestoresTheGroup_ResetClearsIt()
        {
            var gruppen = new List<FormmasseGruppe>
            {
                new FmGruppeAmorpheThermoplaste { FertigungsVerfahren = EFertigungsVerfahren.Spritzgiessen, SchwindungsAnisotropieGruppe = ESchwindungsAnisotropieGruppe.Mit,
                                                  SchwindungsAnisotropieBereich = ESchwindungsAnisotropieBereich.MitGroesserGleich0Komma5Prozent },
                new FmGruppeTeilkristThermoplaste { FormmasseMitFuellUndVerstaerkungsStoffe = true, MaxVerarbeitungsSchwindungGroesser0Komma5 = true,
                                                    IsSchwindungsUnterschiedeGroesser10Prozent = true, IsSchwindungsanisotropieNichtNennenswert = true },
                new FmGruppeWeichelastischeTpUndTpe { Haerte = EHaerte.ShoreAKleiner50, IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent = true, IsSchwindungsanisotropieNennenswert = true },
                new FmGruppeLCP { VerarbeitungsSchwindungKleiner0Komma5Prozent = false, SchwindungsAnisotropieKannKompensiertWerden = true },
                new FmGruppeGMT { FertigungsVerfahren = EFertigungsVerfahren.Formpressen, VerarbeitungsSchwindungKleiner0Komma5Prozent = false, SchwindungsAnisotropieKannKompensiertWerden = false },
                new FmGruppeDuroplaste { FertigungsVerfahren = EFertigungsVerfahren.Formpressen, VerarbeitungsSchwindungKleiner0Komma5Prozent = false,
                                         SchwindungsUnterschiedeBeGroesser0Komma5Prozent = EDuroplasteSchwindungUnterschiede.Ca20Prozent },
            };

            foreach (var gruppe in gruppen)
            {
                // A fresh instance of the same type receives the original's inputs. Matching
                // ratings and decision texts show the inputs survive the round trip.
                var kopie = CreateInstance(gruppe.TypeOfFormmasseGruppe);
                kopie.SetInputs(gruppe.GetInputs());
                Assert.Equal(Bewertungen(gruppe), Bewertungen(kopie));
                Assert.Equal(gruppe.EntscheidungenAsStringItems(), kopie.EntscheidungenAsStringItems());
                // Every group in the list is fully specified, so the copy must give a tolerance
                // group.
                Assert.NotNull(ToleranzGruppe(kopie));

                // After the reset the copy has no tolerance group again and reports open tasks,
                // like a fresh instance.
                kopie.ResetForNewProject();
                Assert.Null(ToleranzGruppe(kopie));
                Assert.NotEmpty(kopie.OffeneAufgaben());
            }
        }

        [Fact]
        public void Entscheidungen_StartWithTheGroupText()
        {
            // Even with no inputs set, the first decision text is the group's own description.
            Assert.Equal(Resources.FmGruppeTeilkristallTp, new FmGruppeTeilkristThermoplaste().EntscheidungenAsStringItems()[0]);
            Assert.Equal(Resources.FmGruppeTPE, new FmGruppeWeichelastischeTpUndTpe().EntscheidungenAsStringItems()[0]);
            Assert.Equal(Resources.FmGruppeLCP, new FmGruppeLCP().EntscheidungenAsStringItems()[0]);
            Assert.Equal(Resources.FmGruppeDuroplaste, new FmGruppeDuroplaste().EntscheidungenAsStringItems()[0]);
            // GMT is compared with a literal text, not with a resource entry.
            Assert.Equal("Formmassegruppe: Glasmattenverstärkte Thermoplaste (GMT)", new FmGruppeGMT().EntscheidungenAsStringItems()[0]);

            var duro = new FmGruppeDuroplaste { VerarbeitungsSchwindungKleiner0Komma5Prozent = false,
                                                SchwindungsUnterschiedeBeGroesser0Komma5Prozent = EDuroplasteSchwindungUnterschiede.Ca10Prozent };
            // No process is set, so the thermoset list holds only the group, shrinkage and
            // difference texts.
            Assert.Equal(new List<string> { Resources.FmGruppeDuroplaste, Resources.MaxVSchwindungGroesser0Komma5Prozent, Resources.SchwUnterschiedeCa10Prozent },
                         duro.EntscheidungenAsStringItems());
        }

        [Fact]
        public void ToleranzReihe_ReadableText()
        {
            // Each tolerance series type maps to its German name. The underscore in
            // Präzisions_Sonderfertigung appears as a hyphen.
            Assert.Equal("Normalfertigung", ToleranzReihe.GetTypeAsReadableText(ETypeOfToleranzreihe.Normalfertigung));
            Assert.Equal("Genaufertigung", ToleranzReihe.GetTypeAsReadableText(ETypeOfToleranzreihe.Genaufertigung));
            Assert.Equal("Präzisionsfertigung", ToleranzReihe.GetTypeAsReadableText(ETypeOfToleranzreihe.Präzisionsfertigung));
            Assert.Equal("Präzisions-Sonderfertigung", ToleranzReihe.GetTypeAsReadableText(ETypeOfToleranzreihe.Präzisions_Sonderfertigung));
        }
    }
}
