/*
 * Maps four process and material ratings to a tolerance group from 4 to 9, and looks up a
 * deviation value in a tolerance list. Both GetToleranzGruppe overloads sum four single scores and
 * clamp the total. One overload reads the scores from a FormmasseGruppe's rating methods; the
 * other scores the enum choices in ParamsPunktbewertung. The single scores come back through out
 * parameters. GetMoeglichesAbmasz filters a tolerance list by group, tolerance series, tool
 * context and nominal size. Exceptions inside these computations are caught and reported as null
 * or false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PolTolerances.DataModel.Core;
using PolTolerances.Definitions;
using PolTolerances.Domain;

namespace PolTolerances.Shared.Logic
{
    public abstract class DinIso20457
    {
        /// <summary>
        /// Returns true and sets moeglichesAbmasz to the Wert of the first matching entry. It
        /// returns false and leaves null when nothing matches or any step throws, for example when
        /// baseTolerances is null.
        /// </summary>
        public static bool GetMoeglichesAbmasz(List<Toleranzen> baseTolerances, int toleranzGruppe, ETypeOfToleranzreihe toleranzReihe, bool isWerkzeuggebunden, double? nennmaß, out double? moeglichesAbmasz)
        {
            moeglichesAbmasz = null;
            try
            {
                // Filtering a copy leaves the caller's list untouched.
                var workList = new List<Toleranzen>(baseTolerances);
                var maszKontext = isWerkzeuggebunden
                    ? ETypeOfMaszKontext.WerkzeuggebundeneMaße
                    : ETypeOfMaszKontext.ToleranzbeeinflussendeMaße;

                workList = workList.Where(m => m.Norm == (int)ETypeOfNorm.Iso20457).ToList();
                workList = workList.Where(m => m.ToleranceContext == (int)ETypeOfToleranzkontext.Formmaß).ToList();
                // The wanted designation is the given group minus the series enum's integer value,
                // so group 6 with a series value of 1 looks for "TG5".
                workList = workList.Where(m => m.ToleranzGruppen.Designation == $"TG{toleranzGruppe - (int)toleranzReihe}").ToList();
                // Keeps only entries for which DmToleranz reports nennmaß inside the entry's
                // size-range designation.
                workList = workList.Where(m => DmToleranz.IstDasMaßImBereich(m.Maszbereiche.Designation, nennmaß) == true).ToList();
                // After the designation filter all entries share one designation, and LINQ
                // ordering is stable, so the first surviving entry in baseTolerances' order is
                // used.
                workList = workList.Where(m => m.MaszKontext == (int)maszKontext).OrderByDescending(m => m.ToleranzGruppen.Designation).ToList();

                if (!workList.Any())
                    return false;

                moeglichesAbmasz = workList[0].Wert;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Clamps the summed ratings to 4..9, so 1+1+0+1=3 becomes 4 and a sum of 11 becomes 9. The
        /// out scores p1 to p4 keep their unclamped values, and the result is null when any score
        /// is missing.
        /// </summary>
        public static int? GetToleranzGruppe(FormmasseGruppe formmasseGruppe, out int? p1, out int? p2, out int? p3, out int? p4)
        {
            var result = GetGesamPunktzahlUndEinzelPunktzahlen_ZuordnungsHilfe(formmasseGruppe, out p1, out p2, out p3, out p4);

            if (!result.HasValue)
                return null;

            if (result < 4)
                result = 4;

            if (result > 9)
                result = 9;

            return result;
        }

        /// <summary>
        /// Gives the same 4..9 range as the other overload. The private scorer already caps at 9
        /// and returns 9 outright for Rotationsformen.
        /// </summary>
        public static int? GetToleranzGruppe(Tuples.ParamsPunktbewertung paramsPunktbewertung, out int? p1, out int? p2, out int? p3, out int? p4)
        {
            var result = GetGesamtPunktzahlUndEinzelPunktzahlen_Punktbewertung(paramsPunktbewertung, out p1, out p2, out p3, out p4);

            if (!result.HasValue)
                return null;

            if (result <= 4)
                return 4;

            if (result >= 5 && result <= 8)
                return result;

            return 9;
        }

        #region privat

        /// <summary>
        /// Ermittelt die Gesamtpunktzahl und die Einzelpunktzahlen anhand der Formmassegruppe.
        /// </summary>
        /// <returns>Gesamtpunktzahl.</returns>
        private static int? GetGesamPunktzahlUndEinzelPunktzahlen_ZuordnungsHilfe(FormmasseGruppe fmGruppe,
            out int? p1, out int? p2, out int? p3, out int? p4)
        {
            // Resetting first means a null group leaves every score null.
            p1 = p2 = p3 = p4 = null;

            try
            {
                if (fmGruppe == null)
                    return null;

                p1 = fmGruppe.BewertungFertigungsverfahren();
                p2 = fmGruppe.BewertungDerFormstoffSteifigkeit();
                p3 = fmGruppe.BewertungRechenwertVerarbeitungsSchwindung();
                p4 = fmGruppe.BewertungSchwindungsunterschiede();

                // Scores read before the missing one stay set in the out parameters, e.g. p1 and
                // p2 keep values when p3 is null.
                if (!p1.HasValue || !p2.HasValue || !p3.HasValue || !p4.HasValue) 
                    return null;

                return p1 + p2 + p3 + p4;
            }
            catch
            {
                // An exception from any rating method discards all partial scores.
                p1 = p2 = p3 = p4 = null;
                return null;
            }
        }

        private static int? GetGesamtPunktzahlUndEinzelPunktzahlen_Punktbewertung(PolTolerances.Shared.Logic.Tuples.ParamsPunktbewertung paramsPunktbewertung,
            out int? p1, out int? p2, out int? p3, out int? p4)
        {
            int gesamtPunktzahl;

            try
            {
                p1 = p2 = p3 = p4 = null;

                // Rotationsformen yields 9 before the other inputs are checked, with all single
                // scores left null.
                if (paramsPunktbewertung != null && paramsPunktbewertung.TypeOfFertigungsverfahren.HasValue &&
                    paramsPunktbewertung.TypeOfFertigungsverfahren == ZuordnungsMethode.EFertigungsVerfahren.Rotationsformen)
                    return 9;

                if (paramsPunktbewertung == null ||
                    !paramsPunktbewertung.TypeOfFertigungsverfahren.HasValue ||
                    !paramsPunktbewertung.TypeOfFormstoffSteifigkeit.HasValue ||
                    !paramsPunktbewertung.TypeOfSchwindungsUnterschiede.HasValue ||
                    !paramsPunktbewertung.TypeOfVerarbeitungsSchwindung.HasValue)
                    return null;

                gesamtPunktzahl = 0; p1 = null;
                // Procedures not listed here add no points and leave p1 null, but scoring
                // continues with the other three inputs.
                switch (paramsPunktbewertung.TypeOfFertigungsverfahren)
                {
                    case ZuordnungsMethode.EFertigungsVerfahren.Spritzpraegen:
                        gesamtPunktzahl += 1; p1 = 1;
                        break;

                    case ZuordnungsMethode.EFertigungsVerfahren.Spritzpressen:
                        gesamtPunktzahl += 1; p1 = 1;
                        break;

                    case ZuordnungsMethode.EFertigungsVerfahren.Spritzgiessen:
                        gesamtPunktzahl += 1; p1 = 1;
                        break;

                    case ZuordnungsMethode.EFertigungsVerfahren.Formpressen:
                        gesamtPunktzahl += 2; p1 = 2;
                        break;

                    case ZuordnungsMethode.EFertigungsVerfahren.Fliesspressen:
                        gesamtPunktzahl += 2; p1 = 2;
                        break;
                }

                p2 = null;
                // Points rise as stiffness falls, from 1 for the stiffest class to 4 for the
                // softest.
                switch (paramsPunktbewertung.TypeOfFormstoffSteifigkeit)
                {
                    case MethodePunktbewertung.EFormstoffSteifigkeit.EModulGroesser1200:
                        gesamtPunktzahl += 1; p2 = 1;
                        break;

                    case MethodePunktbewertung.EFormstoffSteifigkeit.EModulGroesser30Bis1200:
                        gesamtPunktzahl += 2; p2 = 2;
                        break;

                    case MethodePunktbewertung.EFormstoffSteifigkeit.EModul3bis30:
                        gesamtPunktzahl += 3; p2 = 3;
                        break;

                    case MethodePunktbewertung.EFormstoffSteifigkeit.EModulKleiner3:
                        gesamtPunktzahl += 4; p2 = 4;
                        break;
                }

                p3 = null;
                switch (paramsPunktbewertung.TypeOfVerarbeitungsSchwindung)
                {
                    case MethodePunktbewertung.EVerarbeitungsSchwindung.Kleiner0Komma5Prozent:
                        gesamtPunktzahl += 0; p3 = 0;
                        break;

                    case MethodePunktbewertung.EVerarbeitungsSchwindung.Von0Komma5Bis1Prozent:
                        gesamtPunktzahl += 1; p3 = 1;
                        break;

                    case MethodePunktbewertung.EVerarbeitungsSchwindung.Von1Bis2Prozent:
                        gesamtPunktzahl += 2; p3 = 2;
                        break;

                    case MethodePunktbewertung.EVerarbeitungsSchwindung.Groesser2Prozent:
                        gesamtPunktzahl += 3; p3 = 3;
                        break;
                }

                p4 = null;
                switch (paramsPunktbewertung.TypeOfSchwindungsUnterschiede)
                {
                    case MethodePunktbewertung.ESchwindungsUnterschiede.AbweichungKleinerGleich10Prozent:
                        gesamtPunktzahl += 1; p4 = 1;
                        break;

                    case MethodePunktbewertung.ESchwindungsUnterschiede.AbweichungKleinerGleich20Prozent:
                        gesamtPunktzahl += 2; p4 = 2;
                        break;

                    case MethodePunktbewertung.ESchwindungsUnterschiede.AbweichungGroesser20Prozent:
                        gesamtPunktzahl += 3; p4 = 3;
                        break;
                }

                // With every choice listed, sums range from 3 to 12. For example, Spritzgiessen 1
                // + EModul3bis30 3 + Von1Bis2Prozent 2 + AbweichungKleinerGleich20Prozent 2 = 8.
                // Totals above 9 are capped here, and totals below 4 are raised by the caller.
                if (gesamtPunktzahl > 9)
                    gesamtPunktzahl = 9;

                return gesamtPunktzahl;
            }
            catch (Exception)
            {
                // The out parameters are reset again because an exception may occur after some
                // were assigned.
                p1 = p2 = p3 = p4 = null;
                return null;
            }
        }

        #endregion
    }
}
