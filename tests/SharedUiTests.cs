/*
 * Tests the view models that collect the inputs for each moulding-compound group and keep a
 * FormMasseGruppe rating object up to date. It also covers a row view model for shrinkage master
 * data and the demo limits for DIN ISO 20457. Setting a view-model property must raise
 * PropertyChanged for that property and feed the rating. MapFormmasseGruppeData copies stored data
 * only from the matching group type, and a dependent visibility flag clears its hidden input. The
 * row test reads master data from StoreProviderStammdaten and mutates one returned object, while
 * the demo test checks which choices are reset to null.
 */
using System.Collections.Generic;
using System.Linq;
using GallaVex.Provider;
using PolTolerances.DataModel.Core;
using PolTolerances.Domain;
using PolTolerances.Shared.Ui.ItemViewModels;
using PolTolerances.Shared.Ui.Provider;
using PolTolerances.Shared.Ui.ViewModels.Zuordnungshilfe;
using Xunit;
using static PolTolerances.Domain.FormmasseGruppe;
using static PolTolerances.Domain.MethodePunktbewertung;
using static PolTolerances.Domain.ZuordnungsMethode;

namespace PolTolerances.Tests
{
    public class SharedUiTests
    {
        [Fact]
        public void ViewModels_SetTheirFormmasseGruppe()
        {
            var gmt = new GmtViewmodel();
            var names = new List<string>();
            // The sequence of names is compared exactly, so each setter must raise only its own
            // notification, in call order.
            gmt.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            gmt.FertigungsVerfahren = EFertigungsVerfahren.Formpressen;
            gmt.VerarbeitungsSchwindungKleiner0Komma5Prozent = false;
            gmt.SchwindungsAnisotropieKannKompensiertWerden = true;
            // A compensable shrinkage anisotropy scores 1 for the shrinkage differences.
            Assert.Equal(1, gmt.FormMasseGruppe.BewertungSchwindungsunterschiede());
            Assert.Equal(new[] { "FertigungsVerfahren", "VerarbeitungsSchwindungKleiner0Komma5Prozent", "SchwindungsAnisotropieKannKompensiertWerden" }, names);

            var lcp = new LcpViewmodel { VerarbeitungsSchwindungKleiner0Komma5Prozent = false, SchwindungsAnisotropieKannKompensiertWerden = false };
            // Without compensable anisotropy the LCP group scores 2.
            Assert.Equal(2, lcp.FormMasseGruppe.BewertungSchwindungsunterschiede());

            var weich = new WeichelastischeTpUndTpeViewmodel { Haerte = EHaerte.ShoreAKleiner50, IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent = true, IsSchwindungsanisotropieNennenswert = true };
            // Shore A below 50 scores 4 for stiffness, and shrinkage of at least 1.5 % scores 3.
            Assert.Equal(4, weich.FormMasseGruppe.BewertungDerFormstoffSteifigkeit());
            Assert.Equal(3, weich.FormMasseGruppe.BewertungRechenwertVerarbeitungsSchwindung());

            var teilkrist = new TeilkristallThermoplastViewmodel { IsMitFuellUndVerstaerkungsStoffe = false, IsEModulGroesserGleich1200 = true };
            // Unfilled semicrystalline material with an E-modulus of at least 1200 scores 1 for
            // stiffness.
            Assert.Equal(1, teilkrist.FormMasseGruppe.BewertungDerFormstoffSteifigkeit());
        }

        [Fact]
        public void MapFormmasseGruppeData_CopiesOnlyItsOwnKind()
        {
            var gmt = new GmtViewmodel();
            // Data of the view model's own group type is copied into it.
            gmt.MapFormmasseGruppeData(new FmGruppeGMT { FertigungsVerfahren = EFertigungsVerfahren.Formpressen, VerarbeitungsSchwindungKleiner0Komma5Prozent = true });
            Assert.Equal(EFertigungsVerfahren.Formpressen, gmt.FertigungsVerfahren);
            Assert.True(gmt.VerarbeitungsSchwindungKleiner0Komma5Prozent);

            // Data of another group type is ignored, so the flag set before stays true.
            gmt.MapFormmasseGruppeData(new FmGruppeLCP { VerarbeitungsSchwindungKleiner0Komma5Prozent = false });
            Assert.True(gmt.VerarbeitungsSchwindungKleiner0Komma5Prozent);

            var lcp = new LcpViewmodel();
            lcp.MapFormmasseGruppeData(new FmGruppeLCP { VerarbeitungsSchwindungKleiner0Komma5Prozent = false, SchwindungsAnisotropieKannKompensiertWerden = true });
            // The copied LCP data gives 1 for both ratings.
            Assert.Equal(new int?[] { 1, 1 }, new[] { lcp.FormMasseGruppe.BewertungRechenwertVerarbeitungsSchwindung(), lcp.FormMasseGruppe.BewertungSchwindungsunterschiede() });

            var teilkrist = new TeilkristallThermoplastViewmodel();
            // The stored field names differ from the view model's, so
            // MaxVerarbeitungsSchwindungGroesser0Komma5, for example, must land in
            // IsMaxVerarbeitungsSchwindungGroesser0Komma5.
            teilkrist.MapFormmasseGruppeData(new FmGruppeTeilkristThermoplaste { FormmasseMitFuellUndVerstaerkungsStoffe = true, MaxVerarbeitungsSchwindungGroesser0Komma5 = true, IsSchwindungsanisotropieNichtNennenswert = true });
            Assert.True(teilkrist.IsMaxVerarbeitungsSchwindungGroesser0Komma5);
            Assert.True(teilkrist.IsSchwindungsanisotropieNichtNennenswert);

            var weich = new WeichelastischeTpUndTpeViewmodel();
            weich.MapFormmasseGruppeData(new FmGruppeWeichelastischeTpUndTpe { Haerte = EHaerte.ShoreDGroesser35 });
            Assert.Equal(EHaerte.ShoreDGroesser35, weich.Haerte);
            // A GMT object passed to the soft-elastic view model leaves Haerte untouched.
            weich.MapFormmasseGruppeData(new FmGruppeGMT());
            Assert.Equal(EHaerte.ShoreDGroesser35, weich.Haerte);
        }

        [Fact]
        public void TeilkristallViewModel_VisibilityOfSchwindungsUnterschiede()
        {
            var vm = new TeilkristallThermoplastViewmodel();
            // Before the filler question is answered the shrinkage-difference inputs stay hidden;
            // unfilled material shows them and filled material hides them again.
            Assert.False(vm.CanVisibleInputsSchwindungsUnterschiede);

            vm.IsMitFuellUndVerstaerkungsStoffe = false;
            Assert.True(vm.CanVisibleInputsSchwindungsUnterschiede);

            vm.IsMitFuellUndVerstaerkungsStoffe = true;
            Assert.False(vm.CanVisibleInputsSchwindungsUnterschiede);

            // Filled material shows the inputs once the maximum shrinkage exceeds 0.5 % and the
            // differences are marked above 10 %.
            vm.IsMaxVerarbeitungsSchwindungGroesser0Komma5 = true;
            vm.IsSchwindungsUnterschiedeGroesser10Prozent = true;
            Assert.True(vm.CanVisibleInputsSchwindungsUnterschiede);

            var names = new List<string>();
            vm.PropertyChanged += (s, e) => names.Add(e.PropertyName);
            // Resetting the shrinkage flag hides the inputs again, clears the hidden answer back
            // to null and announces the visibility change.
            vm.IsMaxVerarbeitungsSchwindungGroesser0Komma5 = false;
            Assert.False(vm.CanVisibleInputsSchwindungsUnterschiede);
            Assert.Null(vm.IsSchwindungsUnterschiedeGroesser10Prozent);
            Assert.Contains("CanVisibleInputsSchwindungsUnterschiede", names);
        }

        [Fact]
        public void VerarbSchwindungsWertRow_TextsFromTheMasterData()
        {
            // The store reads the master data, from which the duroplastic materials are taken.
            var store = new StoreProviderStammdaten();
            store.Init("pwd");
            var formstoffe = store.ReadDuroplastFormstoffe();
            var wert = new VerarbeitungsEigenschaftsWerte
            {
                WertVon = "0,5",
                WertBis = "0,9",
                VerarbeitungsEigenschaften = new VerarbeitungsEigenschaften { Fertigungsverfahren = new Fertigungsverfahren { Bezeichnung = "Spritzgießen", BezeichnungEn = "Injection moulding" } }
            };

            // With true and de-DE the row shows the material's extra property as a range, the
            // shrinkage range built from WertVon and WertBis, the German process name and the
            // short code with its German name.
            var de = new ItemVerarbSchwindungsWertViewModel(true, "de-DE") { FormStoff = formstoffe.Single(f => f.Kurzzeichen == "UP"), VerarbeitungsEigenschaftsWert = wert };
            Assert.Equal("Shore-Härte: D 80 ... D 90", de.SonstigeAngaben);
            Assert.Equal("0,5 ... 0,9", de.VerarbSchwindungsBereich);
            Assert.Equal("Spritzgießen", de.Verfahren);
            Assert.Equal("UP (Ungesättigter Polyester)", de.KurzzeichenKomplettProperty);

            // With false and en-US the range shows only the separator, while the process and
            // material names switch to English.
            var en = new ItemVerarbSchwindungsWertViewModel(false, "en-US") { FormStoff = de.FormStoff, VerarbeitungsEigenschaftsWert = wert };
            Assert.Equal("...", en.VerarbSchwindungsBereich);
            Assert.Equal("Injection moulding", en.Verfahren);
            Assert.Equal("UP (Unsaturated polyester)", en.KurzzeichenKomplettProperty);

            // The row formats from the shared material object on each read, so clearing WertBis on
            // that object drops the upper part of the extra property.
            de.FormStoff.StoffEigenschaftswerte[0].WertBis = null;
            Assert.Equal("Shore-Härte: D 80", de.SonstigeAngaben);

            // PF and EP carry no extra property, EP shows only its short code, and without a
            // material the code is null.
            de.FormStoff = formstoffe.Single(f => f.Kurzzeichen == "PF");
            Assert.Null(de.SonstigeAngaben);
            de.FormStoff = formstoffe.Single(f => f.Kurzzeichen == "EP");
            Assert.Null(de.SonstigeAngaben);
            Assert.Equal("EP", de.KurzzeichenKomplettProperty);
            de.FormStoff = null;
            Assert.Null(de.KurzzeichenKomplettProperty);
        }

        [Fact]
        public void DinIso20457Demo_ResetsRestrictedChoices()
        {
            var provider = new DinIso20457DemoVersionProvider();
            // The demo provider for the standard reports a limited version.
            Assert.False(provider.FullVersion);

            var eingeschränkt = new MethodePunktbewertung
            {
                TypeOfFertigungsverfahren = EFertigungsVerfahren.Spritzpraegen,
                TypeOfFormstoffSteifigkeit = EFormstoffSteifigkeit.EModul3bis30,
                RangeOfVerarbeitungsSchwindung = EVerarbeitungsSchwindung.Kleiner0Komma5Prozent,
                TypeOfSchwindungsUnterschiede = ESchwindungsUnterschiede.AbweichungKleinerGleich20Prozent
            };
            // Called by ref, the method clears the process, stiffness and shrinkage choices the
            // demo rejects (here Spritzpraegen, E-modulus 3 to 30 and shrinkage below 0.5 %) and
            // keeps the difference choice.
            provider.SetDemoVersionForPunktbewertung(ref eingeschränkt);
            Assert.Null(eingeschränkt.TypeOfFertigungsverfahren);
            Assert.Null(eingeschränkt.TypeOfFormstoffSteifigkeit);
            Assert.Null(eingeschränkt.RangeOfVerarbeitungsSchwindung);
            Assert.Equal(ESchwindungsUnterschiede.AbweichungKleinerGleich20Prozent, eingeschränkt.TypeOfSchwindungsUnterschiede);

            var erlaubt = new MethodePunktbewertung
            {
                TypeOfFertigungsverfahren = EFertigungsVerfahren.Spritzgiessen,
                TypeOfFormstoffSteifigkeit = EFormstoffSteifigkeit.EModulGroesser1200,
                RangeOfVerarbeitungsSchwindung = EVerarbeitungsSchwindung.Von0Komma5Bis1Prozent,
                TypeOfSchwindungsUnterschiede = ESchwindungsUnterschiede.AbweichungGroesser20Prozent
            };
            // Allowed choices pass unchanged, so the rating stays complete.
            provider.SetDemoVersionForPunktbewertung(ref erlaubt);
            Assert.True(erlaubt.AllInputsValid());

            foreach (var (typ, bleibt) in new[] { (MethodeZuordnungsHilfen.EFormmasseGruppe.TeilkristallineThermoplaste, false),
                                                  (MethodeZuordnungsHilfen.EFormmasseGruppe.WeichelastischeTpUndTpe, false),
                                                  (MethodeZuordnungsHilfen.EFormmasseGruppe.Duroplaste, true) })
            {
                // Each group is created by its type and passed by ref; the semicrystalline and
                // soft-elastic groups become null, while the duroplastic group stays.
                var gruppe = CreateInstance(typ);
                provider.SetDemoVersionForFormmasseGruppe(ref gruppe);
                Assert.Equal(bleibt, gruppe != null);
            }

            // A value within 5 ... 55 passes without a replacement, 60 fails and returns the lower
            // bound 5 as replacement, and a missing value fails without one.
            Assert.True(provider.CheckMaß(30, 5, 55, out var vorgabe));
            Assert.Null(vorgabe);
            Assert.False(provider.CheckMaß(60, 5, 55, out vorgabe));
            Assert.Equal(5, vorgabe);
            Assert.False(provider.CheckMaß(null, 5, 55, out vorgabe));
            Assert.Null(vorgabe);
        }
    }
}
