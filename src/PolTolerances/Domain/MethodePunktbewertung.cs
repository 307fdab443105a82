/*
 * Scores a part with four nullable criteria: manufacturing process, material stiffness, processing
 * shrinkage and consideration of shrinkage differences. Each input is stored through SetField.
 * Each Bewertung method maps one input to its points, and GetGesamPunktzahlUndEinzelPunktzahlen
 * applies the same mapping to all four, adds them and caps the sum at 9. GetListeDerEntscheidungen
 * turns the current inputs into label-and-text lines using the static text helpers of
 * ZuordnungsMethode. A null input means "not chosen yet" and makes its score null.
 */
using System;
using System.Collections.Generic;
using GallaVex.Language.Properties;

namespace PolTolerances.Domain
{
    public class MethodePunktbewertung : ZuordnungsMethode
    {
        #region Definition

        /// <summary>
        /// Member value equals its points: 0 for the smallest band up to 3 for Groesser2Prozent.
        /// </summary>
        public enum EVerarbeitungsSchwindung
        {
            Kleiner0Komma5Prozent = 0,
            Von0Komma5Bis1Prozent,
            Von1Bis2Prozent,
            Groesser2Prozent
        }

        /// <summary>
        /// Points are the member value plus one, from 1 for EModulGroesser1200 to 4 for
        /// EModulKleiner3.
        /// </summary>
        public enum EFormstoffSteifigkeit
        {
            EModulGroesser1200 = 0,
            EModulGroesser30Bis1200,
            EModul3bis30,
            EModulKleiner3
        }

        /// <summary>
        /// Points are the member value plus one, 1 to 3.
        /// </summary>
        public enum ESchwindungsUnterschiede
        {
            AbweichungKleinerGleich10Prozent = 0,
            AbweichungKleinerGleich20Prozent,
            AbweichungGroesser20Prozent,
        }

        #endregion

        /// <summary>
        /// Adds four lines to the base list, in a fixed order. For an unset input the helper
        /// returns null, and concatenation treats null as empty, so the line ends with ": " and
        /// nothing after it.
        /// </summary>
        public override List<string> GetListeDerEntscheidungen()
        {
            var result = base.GetListeDerEntscheidungen();
            result.Add(Resources.Fertigungsverfahren + ": " + GetFertigungsverfahrenAsText(_typeOfFertigungsverfahren));
            result.Add(Resources.Formstoffsteifigkeit + ": " + SteifigkeitUndHaerteAsText(_typeOfFormstoffSteifigkeit));
            result.Add(Resources.VerarbeitungsSchwindung + ": " + VerarbeitungsschwindungAsText(_rangeOfVerarbeitungsSchwindung));
            result.Add(Resources.BeruecksichtigungSchwindungsunterschiede + ": " + SchwindungsunterschiedeAsText(_typeOfSchwindungsUnterschiede));
            return result;
        }

        #region Felder

        /// <summary>
        /// All four fields start as null. AllInputsValid and the total score both require every one
        /// of them to be set.
        /// </summary>
        private EFormstoffSteifigkeit? _typeOfFormstoffSteifigkeit;
        private EVerarbeitungsSchwindung? _rangeOfVerarbeitungsSchwindung;
        private ESchwindungsUnterschiede? _typeOfSchwindungsUnterschiede;
        private EFertigungsVerfahren? _typeOfFertigungsverfahren;

        #endregion

        #region Eigenschaften

        public EFormstoffSteifigkeit? TypeOfFormstoffSteifigkeit
        {
            get => _typeOfFormstoffSteifigkeit;
            set => SetField(ref _typeOfFormstoffSteifigkeit, value);
        }
        
        public EVerarbeitungsSchwindung? RangeOfVerarbeitungsSchwindung
        {
            get => _rangeOfVerarbeitungsSchwindung;
            set => SetField(ref _rangeOfVerarbeitungsSchwindung, value);
        }

        public ESchwindungsUnterschiede? TypeOfSchwindungsUnterschiede
        {
            get => _typeOfSchwindungsUnterschiede;
            set => SetField(ref _typeOfSchwindungsUnterschiede, value);
        }

        public EFertigungsVerfahren? TypeOfFertigungsverfahren
        {
            get => _typeOfFertigungsverfahren;
            set => SetField(ref _typeOfFertigungsverfahren, value);
        }

        #endregion

        #region methods
        
        /// <summary>
        /// Unset stiffness gives null. The four bands give 1 to 4, rising as the modulus falls. An
        /// exception inside also ends in null.
        /// </summary>
        public override int? BewertungDerFormstoffSteifigkeit()
        {
            try
            {
                if (_typeOfFormstoffSteifigkeit == null)
                {
                    return null;
                }
                switch (_typeOfFormstoffSteifigkeit.Value)
                {
                    case EFormstoffSteifigkeit.EModulGroesser1200:
                        return 1;
                    case EFormstoffSteifigkeit.EModulGroesser30Bis1200:
                        return 2;
                    case EFormstoffSteifigkeit.EModul3bis30:
                        return 3;
                    case EFormstoffSteifigkeit.EModulKleiner3:
                        return 4;
                    default:
                        return null;
                }
            }
            catch
            {
            }

            return null;
        }
        
        /// <summary>
        /// The three injection-type processes score 1, and Formpressen and Fliesspressen score 2.
        /// Rotationsformen has no case, so it falls through to the final null, even though the
        /// total score handles it specially.
        /// </summary>
        public override int? BewertungFertigungsverfahren()
        {
            try
            {
                if (_typeOfFertigungsverfahren == null)
                {
                    return null;
                }
                switch (_typeOfFertigungsverfahren)
                {
                    case EFertigungsVerfahren.Spritzgiessen:
                    case EFertigungsVerfahren.Spritzpraegen:
                    case EFertigungsVerfahren.Spritzpressen:
                        return 1;
                    case EFertigungsVerfahren.Formpressen:
                    case EFertigungsVerfahren.Fliesspressen:
                        return 2;

                }
            }
            catch
            {
                
            }
            return null;
        }

        /// <summary>
        /// Unset gives null; otherwise 1 for up to 10 %, 2 for up to 20 %, and 3 for more than 20
        /// %.
        /// </summary>
        public override int? BewertungSchwindungsunterschiede()
        {
            try
            {
                if (_typeOfSchwindungsUnterschiede == null)
                {
                    return null;
                }
                switch (_typeOfSchwindungsUnterschiede.Value)
                {
                    case ESchwindungsUnterschiede.AbweichungKleinerGleich10Prozent:
                        return 1;
                    case ESchwindungsUnterschiede.AbweichungKleinerGleich20Prozent:
                        return 2;
                    case ESchwindungsUnterschiede.AbweichungGroesser20Prozent:
                        return 3;
                    default:
                        return null;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// This criterion starts at 0, unlike the others, so the smallest shrinkage band adds
        /// nothing to the total.
        /// </summary>
        public override int? BewertungRechenwertVerarbeitungsSchwindung()
        {
            try
            {
                if (_rangeOfVerarbeitungsSchwindung == null)
                {
                    return null;
                }
                switch (_rangeOfVerarbeitungsSchwindung.Value)
                {
                    case EVerarbeitungsSchwindung.Kleiner0Komma5Prozent:
                        return 0;
                    case EVerarbeitungsSchwindung.Von0Komma5Bis1Prozent:
                        return 1;
                    case EVerarbeitungsSchwindung.Von1Bis2Prozent:
                        return 2;
                    case EVerarbeitungsSchwindung.Groesser2Prozent:
                        return 3;
                    default:
                        return null;
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
        /// Out parameters must be assigned on every path. They are therefore cleared first, and
        /// they stay null on each early return.
        /// </summary>
        public override int? GetGesamPunktzahlUndEinzelPunktzahlen(out int? p1, out int? p2, out int? p3, out int? p4)
        {
            try
            {
                p4 = p3 = p2 = p1 = null;

                // Rotationsformen returns 9 at once, even when the other three inputs are unset.
                // p1 to p4 stay null in that case.
                if (_typeOfFertigungsverfahren == EFertigungsVerfahren.Rotationsformen)
                {
                    return 9;
                }

                // Any other missing input gives no total, which is the same condition that
                // AllInputsValid checks.
                if (_typeOfFertigungsverfahren == null || _typeOfFormstoffSteifigkeit == null || _rangeOfVerarbeitungsSchwindung == null || _typeOfSchwindungsUnterschiede == null)
                {
                    return null;
                }

                // Each switch adds the same points that the matching Bewertung method returns, so
                // the single scores and the total agree. For example, Spritzgiessen 1 plus
                // EModulGroesser1200 1 plus Kleiner0Komma5Prozent 0 plus up to 10 % 1 gives the
                // minimum of 3.
                var punktzahl = 0;
                p1 = null;
                switch (_typeOfFertigungsverfahren.Value)
                {
                    case EFertigungsVerfahren.Spritzgiessen:
                        punktzahl += 1;
                        p1 = 1;
                        break;
                    case EFertigungsVerfahren.Spritzpraegen:
                        punktzahl += 1;
                        p1 = 1;
                        break;
                    case EFertigungsVerfahren.Spritzpressen:
                        punktzahl += 1;
                        p1 = 1;
                        break;
                    case EFertigungsVerfahren.Formpressen:
                        punktzahl += 2;
                        p1 = 2;
                        break;
                    case EFertigungsVerfahren.Fliesspressen:
                        punktzahl += 2;
                        p1 = 2;
                        break;
                }

                p2 = null;
                switch (_typeOfFormstoffSteifigkeit.Value)
                {
                    case EFormstoffSteifigkeit.EModulGroesser1200:
                        punktzahl += 1;
                        p2 = 1;
                        break;
                    case EFormstoffSteifigkeit.EModulGroesser30Bis1200:
                        punktzahl += 2;
                        p2= 2;
                        break;
                    case EFormstoffSteifigkeit.EModul3bis30:
                        punktzahl += 3;
                        p2 = 3;
                        break;
                    case EFormstoffSteifigkeit.EModulKleiner3:
                        punktzahl += 4;
                        p2 = 4;
                        break;
                }


                p3 = null;
                switch (_rangeOfVerarbeitungsSchwindung.Value)
                {
                    case EVerarbeitungsSchwindung.Kleiner0Komma5Prozent:
                        punktzahl += 0;
                        p3 = 0;
                        break;
                    case EVerarbeitungsSchwindung.Von0Komma5Bis1Prozent:
                        punktzahl += 1;
                        p3 = 1;
                        break;
                    case EVerarbeitungsSchwindung.Von1Bis2Prozent:
                        punktzahl += 2;
                        p3 = 2;
                        break;
                    case EVerarbeitungsSchwindung.Groesser2Prozent:
                        punktzahl += 3;
                        p3 = 3;
                        break;
                }

                p4 = null;
                switch (_typeOfSchwindungsUnterschiede.Value)
                {
                    case ESchwindungsUnterschiede.AbweichungKleinerGleich10Prozent:
                        punktzahl += 1;
                        p4 = 1;
                        break;
                    case ESchwindungsUnterschiede.AbweichungKleinerGleich20Prozent:
                        punktzahl += 2;
                        p4 = 2;
                        break;
                    case ESchwindungsUnterschiede.AbweichungGroesser20Prozent:
                        punktzahl += 3;
                        p4 = 3;
                        break;
                }

                // The highest possible sum is 2 + 4 + 3 + 3 = 12, so the total is clamped to 9.
                // The out values keep their unclamped parts, for example 2, 4, 3 and 3 with a
                // returned 9.
                if (punktzahl > 9)
                {
                    punktzahl = 9;
                }
                return punktzahl;
            }
            catch (Exception)
            {
                p4 = null;
                p3 = null;
                p2 = null;
                p1 = null;
                return null;
            }
        }

        /// <summary>
        /// Rotationsformen still yields a total of 9 when this returns false, because the total
        /// checks for it before checking inputs.
        /// </summary>
        public override bool AllInputsValid()
        {
            return _typeOfFertigungsverfahren != null && _typeOfFormstoffSteifigkeit != null && _rangeOfVerarbeitungsSchwindung != null && _typeOfSchwindungsUnterschiede != null;
        }

        #endregion

    }
}
