/*
 * Restricts inputs while the program runs as a demo. A new provider starts in demo mode because
 * its flag defaults to false, and only SetAsFullVersion(true) lifts the limits. Each method checks
 * the flag first and leaves its input unchanged in the full version. In demo mode the methods
 * clear certain selections to null or reject measurements outside a given range.
 */
using Telvibex.MVVM;
using PolTolerances.DataModel.Core;
using PolTolerances.Domain;
using GallaVex.Language.Properties;
using PolTolerances.Shared.Domain;
using PolTolerances.Shared.Ui.ViewModels.Zuordnungshilfe;

namespace PolTolerances.Shared.Ui.Provider
{
    public class DinIso20457DemoVersionProvider
    {
        public void SetAsFullVersion(bool fullVersion)
        {
            _fullVersion = fullVersion;
        }

        public bool FullVersion { get { return _fullVersion; } }


        /// <summary>
        /// This is false by default, so the demo restrictions apply until SetAsFullVersion is
        /// called with true.
        /// </summary>
        private bool _fullVersion;



        // Punktbewertung...............................................................................................................................





        public void SetDemoVersionForPunktbewertung(ref MethodePunktbewertung punktBewertung)
        {
            // In demo mode each of the three choice properties is reset to null when it holds one
            // of the listed values; any other value stays as chosen.
            if (_fullVersion == false)
            {
                if (punktBewertung.TypeOfFertigungsverfahren == ZuordnungsMethode.EFertigungsVerfahren.Formpressen ||
                punktBewertung.TypeOfFertigungsverfahren == ZuordnungsMethode.EFertigungsVerfahren.Spritzpressen || punktBewertung.TypeOfFertigungsverfahren == ZuordnungsMethode.EFertigungsVerfahren.Spritzpraegen)
                {
                    punktBewertung.TypeOfFertigungsverfahren = default(ZuordnungsMethode.EFertigungsVerfahren?);
                }

                if (punktBewertung.TypeOfFormstoffSteifigkeit == MethodePunktbewertung.EFormstoffSteifigkeit.EModulGroesser30Bis1200
                    || punktBewertung.TypeOfFormstoffSteifigkeit == MethodePunktbewertung.EFormstoffSteifigkeit.EModul3bis30)
                {
                    punktBewertung.TypeOfFormstoffSteifigkeit = default(MethodePunktbewertung.EFormstoffSteifigkeit?);
                }

                if (punktBewertung.RangeOfVerarbeitungsSchwindung == MethodePunktbewertung.EVerarbeitungsSchwindung.Kleiner0Komma5Prozent
                    || punktBewertung.RangeOfVerarbeitungsSchwindung == MethodePunktbewertung.EVerarbeitungsSchwindung.Von1Bis2Prozent)
                {
                    punktBewertung.RangeOfVerarbeitungsSchwindung = default(MethodePunktbewertung.EVerarbeitungsSchwindung?);
                }
            }
        }


        /// <summary>
        /// The parameter is passed by ref, so setting it to null clears the caller's variable and
        /// not just a local copy of the reference.
        /// </summary>
        public void SetDemoVersionForFormmasseGruppe(ref FormmasseGruppe formmasseGruppe)
        {
            if (_fullVersion == false)
            {
                if ((formmasseGruppe.TypeOfFormmasseGruppe == MethodeZuordnungsHilfen.EFormmasseGruppe.TeilkristallineThermoplaste) ||
                    (formmasseGruppe.TypeOfFormmasseGruppe == MethodeZuordnungsHilfen.EFormmasseGruppe.TeilkristallineThermoplaste) ||
                    (formmasseGruppe.TypeOfFormmasseGruppe == MethodeZuordnungsHilfen.EFormmasseGruppe.WeichelastischeTpUndTpe)
                    )
                {
                    formmasseGruppe = null;
                }
            }
        }


        /// <summary>
        /// In the full version this returns true with defaultAsDemo null. In demo mode a missing
        /// value returns false with null, and a value outside the inclusive range returns false
        /// with defaultAsDemo set to min. For example, min 1 and max 100 with maß 150 gives false
        /// and 1, while maß 100 gives true.
        /// </summary>
        public bool CheckMaß(double? maß, double min, double max, out double? defaultAsDemo)
        {
            defaultAsDemo = null;
            if (_fullVersion == false)
            {
                if (maß.HasValue == false)
                {
                    return false;
                }

                if (maß < min || maß > max)
                {
                    defaultAsDemo = min;
                    return false;
                }

            }

            return true;
        }

    }
}
