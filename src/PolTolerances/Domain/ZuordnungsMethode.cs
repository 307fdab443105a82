/*
 * Base class for the two assignment methods, point scoring and assignment aids, which the UI can
 * treat alike. It defines EFertigungsVerfahren and static helpers that turn nullable enum inputs
 * into display text, returning null for null or an unknown value. Its virtual scoring hooks return
 * null by default. MethodePunktbewertung computes the scores from its own fields, while
 * MethodeZuordnungsHilfen forwards them to a FormmasseGruppe.
 */
using System.Collections.Generic;
using System.Reflection;
using GallaVex.Language.Properties;

namespace PolTolerances.Domain
{
    public abstract class ZuordnungsMethode : DomainModelBase
    {
        #region Definition
        /// <summary>
        /// Numbering starts at 1, so default(EFertigungsVerfahren) is 0 and matches no member. An
        /// unset process is kept as a null nullable instead.
        /// </summary>
        public enum EFertigungsVerfahren
        {
            Spritzgiessen = 1,
            Spritzpraegen,
            Spritzpressen,
            Formpressen,
            Fliesspressen,
            Rotationsformen
        }
        #endregion

        /// <summary>
        /// Any type other than MethodePunktbewertung gets the assignment-aids label.
        /// </summary>
        public string Name => this is MethodePunktbewertung ? Resources.Punktbewertung : Resources.Zuordnungshilfen;
        public virtual bool AllInputsValid()
        {
            return true;
        }
        /// <summary>
        /// Reads each named property from the runtime type, so subclass properties are found, and
        /// returns name-value pairs in the given order. Every name must match a public property;
        /// otherwise GetRuntimeProperty returns null and GetValue throws.
        /// </summary>
        public List<KeyValuePair<string, object>> Inputs(params string[] propertyNames)
        {
            var result = new List<KeyValuePair<string, object>>();
            foreach (var propName in propertyNames)
            {
                var prop = GetType().GetRuntimeProperty(propName);
                result.Add(new KeyValuePair<string, object>(propName, prop.GetValue(this)));
            }

            return result;
        }

        /// <summary>
        /// Case order differs from the enum order, which does not change the mapping.
        /// </summary>
        public static string SchwindungsunterschiedeAsText(MethodePunktbewertung.ESchwindungsUnterschiede? typeOfSchwindungsUnterschiede)
        {
            if (typeOfSchwindungsUnterschiede == null)
            {
                return null;
            }

            switch (typeOfSchwindungsUnterschiede.Value)
            {
                case MethodePunktbewertung.ESchwindungsUnterschiede.AbweichungGroesser20Prozent:
                    return Resources.SWUnterschiedeUngenauGroesser20Prozent;
                case MethodePunktbewertung.ESchwindungsUnterschiede.AbweichungKleinerGleich10Prozent:
                    return Resources.SWUnterschiedeGenauKleiner10Prozent;
                case MethodePunktbewertung.ESchwindungsUnterschiede.AbweichungKleinerGleich20Prozent:
                    return Resources.SWUnterschiedeBedingtGenauKleiner20Prozent;
                default:
                    return null;
            }
        }

        public static string VerarbeitungsschwindungAsText(MethodePunktbewertung.EVerarbeitungsSchwindung? typeOfVerarbeitungsSchwindung)
        {
            if (typeOfVerarbeitungsSchwindung == null)
            {
                return null;
            }

            // These shrinkage bands are literal strings rather than Resources lookups.
            switch (typeOfVerarbeitungsSchwindung.Value)
            {
                case MethodePunktbewertung.EVerarbeitungsSchwindung.Kleiner0Komma5Prozent:
                    return "< 0,5%";
                case MethodePunktbewertung.EVerarbeitungsSchwindung.Von0Komma5Bis1Prozent:
                    return "0,5% ... 1%";
                case MethodePunktbewertung.EVerarbeitungsSchwindung.Von1Bis2Prozent:
                    return ">1% ... 2%";
                case MethodePunktbewertung.EVerarbeitungsSchwindung.Groesser2Prozent:
                    return ">2%";
                default:
                    return null;
            }
        }

        public static string SteifigkeitUndHaerteAsText(MethodePunktbewertung.EFormstoffSteifigkeit? typeOfFormstoffSteifigkeit)
        {
            if (typeOfFormstoffSteifigkeit == null)
            {
                return null;
            }

            switch (typeOfFormstoffSteifigkeit.Value)
            {
                case MethodePunktbewertung.EFormstoffSteifigkeit.EModulGroesser1200:
                    return Resources.EModulGroesser1200;
                case MethodePunktbewertung.EFormstoffSteifigkeit.EModulGroesser30Bis1200:
                    return Resources.EModulGroesser30Bis1200;
                case MethodePunktbewertung.EFormstoffSteifigkeit.EModul3bis30:
                    return Resources.EModul3bis30;
                case MethodePunktbewertung.EFormstoffSteifigkeit.EModulKleiner3:
                    return Resources.EModulKleiner3;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Covers all six processes, including Rotationsformen. Any exception during lookup also
        /// gives null.
        /// </summary>
        public static string GetFertigungsverfahrenAsText(EFertigungsVerfahren? fertigungsVerfahren)
        {
            try
            {
                if (fertigungsVerfahren == null)
                {
                    return null;
                }

                switch (fertigungsVerfahren.Value)
                {
                    case EFertigungsVerfahren.Spritzgiessen:
                        return Resources.Spritzgiessen;
                    case EFertigungsVerfahren.Fliesspressen:
                        return Resources.Fliesspressen;
                    case EFertigungsVerfahren.Formpressen:
                        return Resources.Formpressen;
                    case EFertigungsVerfahren.Spritzpraegen:
                        return Resources.Spritzprägen;
                    case EFertigungsVerfahren.Spritzpressen:
                        return Resources.Spritzpressen;
                    case EFertigungsVerfahren.Rotationsformen:
                        return Resources.Rotationsformen;
                }
            }
            catch
            {
                return null;
            }
            

            return null;
        }
        
        /// <summary>
        /// The four hooks return null, which means no score for callers until a subclass overrides
        /// them.
        /// </summary>
        public virtual int? BewertungDerFormstoffSteifigkeit()
        {
            return null;
        }
        public virtual int? BewertungFertigungsverfahren()
        {
            return null;
        }
        public virtual int? BewertungRechenwertVerarbeitungsSchwindung()
        {
            return null;
        }
        public virtual int? BewertungSchwindungsunterschiede()
        {
            return null;
        }
        /// <summary>
        /// Clears every out value before returning null, as out parameters require.
        /// </summary>
        public virtual int? GetGesamPunktzahlUndEinzelPunktzahlen(out int? p1, out int? p2, out int? p3, out int? p4)
        {
            p4 = p3 = p2 = p1 = null;
            return null;
        }

        public virtual void UpdateMembers(ZuordnungsMethode zuordnungsMethode)
        {
        }

        public virtual void ResetForNewProject()
        {
        }

        /// <summary>
        /// Returns a new list each time, so overrides can call the base and append their own lines.
        /// </summary>
        public virtual List<string> GetListeDerEntscheidungen()
        {
            return new List<string>();
        }

    }
}
