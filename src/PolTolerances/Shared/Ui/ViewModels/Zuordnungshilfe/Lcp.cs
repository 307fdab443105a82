/*
 * Binds the view to the LCP material-group data. A group object created in the constructor holds
 * the values, and each property forwards to it and notifies on write. MapFormmasseGruppeData
 * copies a matching source group in through the setters.
 */
using PolTolerances.Domain;
using GallaVex.Language.Properties;





namespace PolTolerances.Shared.Ui.ViewModels.Zuordnungshilfe
{
    public class LcpViewmodel : BaseViewmodelFormmasseGruppen
    {

        public LcpViewmodel()
        {
            FormMasseGruppe = new FmGruppeLCP();
        }


        public override void MapFormmasseGruppeData(FormmasseGruppe source)
        {
            base.MapFormmasseGruppeData(source);
            // A non-LCP source leaves these two values as they were after the base mapping.
            if (source is FmGruppeLCP == false) return;
            FmGruppeLCP fmGruppe = source as FmGruppeLCP;
            VerarbeitungsSchwindungKleiner0Komma5Prozent = fmGruppe.VerarbeitungsSchwindungKleiner0Komma5Prozent;
            SchwindungsAnisotropieKannKompensiertWerden = fmGruppe.SchwindungsAnisotropieKannKompensiertWerden;
         }

        public bool? SchwindungsAnisotropieKannKompensiertWerden
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeLCP>().SchwindungsAnisotropieKannKompensiertWerden;
            }

            set
            {
                // The notification comes after the write, so a binding refreshes with the stored
                // value.
                CastFormmasseGruppe<FmGruppeLCP>().SchwindungsAnisotropieKannKompensiertWerden = value;
                OnPropertyChanged(nameof(SchwindungsAnisotropieKannKompensiertWerden));
            }
        }

        public bool? VerarbeitungsSchwindungKleiner0Komma5Prozent
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeLCP>().VerarbeitungsSchwindungKleiner0Komma5Prozent;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeLCP>().VerarbeitungsSchwindungKleiner0Komma5Prozent = value;
                OnPropertyChanged(nameof(VerarbeitungsSchwindungKleiner0Komma5Prozent));
            }
        }

    }
}
