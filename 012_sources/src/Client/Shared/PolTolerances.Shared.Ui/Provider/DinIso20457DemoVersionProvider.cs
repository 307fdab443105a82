using Telvibex.MVVM;
using PolTolerances.DataModel.Core;
using PolTolerances.Domain;
using PolTolerances.Language.Properties;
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


        private bool _fullVersion;



        // Punktbewertung...............................................................................................................................





        public void SetDemoVersionForPunktbewertung(ref MethodePunktbewertung punktBewertung)
        {
            if (_fullVersion == false)
            {
                if (punktBewertung.TypeOfFertigungsverfahren == ZuordnungsMethode.EFertigungsVerfahren.VERFAHREN_4 ||
                punktBewertung.TypeOfFertigungsverfahren == ZuordnungsMethode.EFertigungsVerfahren.VERFAHREN_3 || punktBewertung.TypeOfFertigungsverfahren == ZuordnungsMethode.EFertigungsVerfahren.VERFAHREN_2)
                {
                    punktBewertung.TypeOfFertigungsverfahren = default(ZuordnungsMethode.EFertigungsVerfahren?);
                }

                if (punktBewertung.TypeOfFormstoffSteifigkeit == MethodePunktbewertung.EFormstoffSteifigkeit.KLEINER_GLEICH_1200
                    || punktBewertung.TypeOfFormstoffSteifigkeit == MethodePunktbewertung.EFormstoffSteifigkeit.MATERIALGRUPPE_WT)
                {
                    punktBewertung.TypeOfFormstoffSteifigkeit = default(MethodePunktbewertung.EFormstoffSteifigkeit?);
                }

                if (punktBewertung.RangeOfVerarbeitungsSchwindung == MethodePunktbewertung.EVerarbeitungsSchwindung.VON_0_BIS_KLEINER_O_KOMMA_5
                    || punktBewertung.RangeOfVerarbeitungsSchwindung == MethodePunktbewertung.EVerarbeitungsSchwindung.VON_1PROZENT_BIS_KLEINER_GLEICH_1_KOMMA_STRICH_PROZENT)
                {
                    punktBewertung.RangeOfVerarbeitungsSchwindung = default(MethodePunktbewertung.EVerarbeitungsSchwindung?);
                }
            }
        }


        public void SetDemoVersionForFormmasseGruppe(ref FormmasseGruppe formmasseGruppe)
        {
            if (_fullVersion == false)
            {
                if ((formmasseGruppe.TypeOfFormmasseGruppe == MethodeZuordnungsHilfen.EFormmasseGruppe.TEILKRISTALLINE_THERMOPLASTE_MIT_FUELL_VERSTAERKUNGSSTOFFE) ||
                    (formmasseGruppe.TypeOfFormmasseGruppe == MethodeZuordnungsHilfen.EFormmasseGruppe.TEILKRISTALLINE_THERMOPLASTE_OHNE_FUELL_VERSTAERKUNGSSTOFFE) ||
                    (formmasseGruppe.TypeOfFormmasseGruppe == MethodeZuordnungsHilfen.EFormmasseGruppe.WEICHELASTISCHE_THERMOPLASTE_ODER_THERMOPLASTISCHE_ELASTOMERE)
                    )
                {
                    formmasseGruppe = null;
                }
            }
        }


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
