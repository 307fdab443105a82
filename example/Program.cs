/*
 * Reads a nominal size in mm and a maximum part temperature in °C from the command line, derives a
 * tolerance group from a point rating, looks up the possible deviation for that size in the master
 * data and computes the size under service conditions from thermal expansion. Each stage feeds the
 * next: the group selects the deviation, and nominal size, deviation and expansion give the
 * service centre size and deviation. Every failing stage goes through Refuse and exits with 1;
 * success prints the results and returns 0.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using GallaVex.Calculations;
using GallaVex.DataModel;
using GallaVex.Domain.Einzelmaß;
using GallaVex.Provider;
using PolTolerances.Definitions;
using PolTolerances.Domain;
using PolTolerances.Shared.Logic;
using PolTolerances.Shared.Logic.Tuples;
using PolTolerances.Shared.Ui.Provider;

namespace PolTolerances.Example
{
    /// <summary>
    /// Beispiel: Toleranzgruppe, mögliches Abmaß und Maß unter Anwendungsbedingungen für ein Nennmaß (Demoversion).
    /// Aufruf: PolTolerances.Example.exe NENNMASS_MM MAX_FORMTEILTEMPERATUR_GRAD_C
    /// </summary>
    public static class Program
    {
        // Wärmedehnzahl des Formstoffs in 10^-6/K
        private const double WAERME_DEHNZAHL = 80;

        public static int Main(string[] args)
        {
            // Anything other than exactly two arguments is refused. Both are parsed with the
            // invariant culture and no thousands separator, so "12.5" is accepted but "12,5" is
            // not.
            if (args.Length != 2 ||
                !double.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var nennmaß) ||
                !double.TryParse(args[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var temperatur))
            {
                return Refuse("Aufruf: PolTolerances.Example.exe <Nennmaß in mm> <maximale Formteiltemperatur in °C>");
            }

            // Toleranzgruppe nach Punktbewertung, in der Demoversion zugelassene Entscheidungen
            var punktBewertung = new MethodePunktbewertung
            {
                TypeOfFertigungsverfahren = ZuordnungsMethode.EFertigungsVerfahren.Spritzgiessen,
                TypeOfFormstoffSteifigkeit = MethodePunktbewertung.EFormstoffSteifigkeit.EModulGroesser1200,
                RangeOfVerarbeitungsSchwindung = MethodePunktbewertung.EVerarbeitungsSchwindung.Von0Komma5Bis1Prozent,
                TypeOfSchwindungsUnterschiede = MethodePunktbewertung.ESchwindungsUnterschiede.AbweichungKleinerGleich20Prozent
            };
            // The rating is passed by ref, so the provider can replace the selections. Every later
            // step reads the rating after this call, so the printed decisions and the group use
            // the demo values.
            new DinIso20457DemoVersionProvider().SetDemoVersionForPunktbewertung(ref punktBewertung);

            // The range property of the rating feeds TypeOfVerarbeitungsSchwindung. The four out
            // values are discarded and only the nullable group is used.
            var toleranzGruppe = DinIso20457.GetToleranzGruppe(new ParamsPunktbewertung
            {
                TypeOfFertigungsverfahren = punktBewertung.TypeOfFertigungsverfahren,
                TypeOfFormstoffSteifigkeit = punktBewertung.TypeOfFormstoffSteifigkeit,
                TypeOfVerarbeitungsSchwindung = punktBewertung.RangeOfVerarbeitungsSchwindung,
                TypeOfSchwindungsUnterschiede = punktBewertung.TypeOfSchwindungsUnterschiede
            }, out _, out _, out _, out _);
            // A null group stops the run before any decision is printed.
            if (toleranzGruppe == null) return Refuse("Die Punktbewertung ist unvollständig.");
            foreach (var entscheidung in punktBewertung.GetListeDerEntscheidungen()) Console.WriteLine(entscheidung);
            Console.WriteLine("Toleranzgruppe: TG" + toleranzGruppe);

            // Mögliches Abmaß aus den Stammdaten
            var stammdaten = new StoreProviderStammdaten();
            stammdaten.Init("");
            // The lookup uses the ISO 20457 table, the normal production series and the tool-bound
            // flag true, matching the printed label. A nominal size not covered by the table makes
            // the lookup fail.
            if (!DinIso20457.GetMoeglichesAbmasz(stammdaten.ReadToleranzwerte(ETypeOfToleranzNorm.Iso20457), toleranzGruppe.Value,
                                                 ETypeOfToleranzreihe.Normalfertigung, true, nennmaß, out var abmaß))
                return Refuse("Für das Nennmaß " + nennmaß.ToString(CultureInfo.InvariantCulture) + " mm gibt es in den Stammdaten kein Abmaß.");
            Console.WriteLine("Mögliches Abmaß (" + ToleranzReihe.GetTypeAsReadableText(ETypeOfToleranzreihe.Normalfertigung) + ", werkzeuggebunden): ± " + abmaß);

            // Maß unter Anwendungsbedingungen (Wärmedehnung)
            Calculations.CalculationWaermedehnung(temperatur, WAERME_DEHNZAHL, out var minProzent, out var maxProzent);
            // Only the maximum is checked. Per the message, temperatures below 23 °C produce no
            // expansion.
            if (maxProzent == null) return Refuse("Eine Wärmedehnung gibt es erst ab 23 °C.");
            var anwendungsBedingung = new AnwendungsBedingung { Bezeichnung = "Betrieb bis " + temperatur.ToString(CultureInfo.InvariantCulture) + " °C" };
            anwendungsBedingung.MaßÄnderungen.Add(new MaßÄnderung
            {
                TypeOfMaßÄnderung = MaßÄnderung.ETypeOfMaßÄnderung.WaermeDehnung,
                MinProzent = minProzent,
                MaxProzent = maxProzent,
                Maszvergroesserung = MaßÄnderung.MaszVergroesserungByType(MaßÄnderung.ETypeOfMaßÄnderung.WaermeDehnung)
            });

            // The demo check on the centre size runs before the calculation. failedInfo is reused
            // as an out variable below, so each check is tested right after its own call.
            new AcDemoVersionProvider().CheckMittenmasz(nennmaß, out var failedInfo);
            if (failedInfo != null) return Refuse(failedInfo);

            AwbAbfCalculations.Awb_Calculation(anwendungsBedingung.MaßÄnderungen, nennmaß, abmaß, out var awbMittenmaß, out var awbAbmaß, out failedInfo);
            if (failedInfo != null) return Refuse(failedInfo);

            // The as-manufactured size keeps the nominal size as its centre. The service size uses
            // the computed centre and deviation, and both are tool-bound.
            var abfMaß = new ToleranzMasz { Mittenmaß = nennmaß, Abmaß = abmaß, WerkzeuggebundenesMaß = true };
            var awbMaß = new ToleranzMasz { Mittenmaß = awbMittenmaß, Abmaß = awbAbmaß, WerkzeuggebundenesMaß = true };
            Console.WriteLine(anwendungsBedingung.AwbBezeichnungAndFormstoffAsText + ": Wärmedehnung " + minProzent + " ... " + maxProzent + " %");
            // The two sizes are printed with opposite transformation directions: part to tool
            // element, then tool element to part.
            Console.WriteLine(new Einzelmaß_Kt_Awb(abfMaß, ETypeOfTransformation.SpritzteilBezugenAufSpritzwerkzeugElement).InputMaßAngabeAsText_MBS);
            Console.WriteLine(new Einzelmaß_Kt_Awb(awbMaß, ETypeOfTransformation.SpritzwerkzeugElementBezugenAufSpritzteil).InputMaßAngabeAsText_MBS);
            return 0;
        }

        /// <summary>
        /// Writing to standard error and returning 1 lets Main end any failing stage with a single
        /// return statement.
        /// </summary>
        private static int Refuse(string message)
        {
            Console.Error.WriteLine(message);
            return 1;
        }
    }
}
