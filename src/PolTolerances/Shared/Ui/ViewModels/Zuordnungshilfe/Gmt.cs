/*
 * Binds the view to the GMT material-group data. Each property reads and writes the matching field
 * of the group object created in the constructor through CastFormmasseGruppe, and raises a change
 * notification after writing. MapFormmasseGruppeData copies another group's values in through
 * these same setters.
 */
using PolTolerances.Domain;
using GallaVex.Language.Properties;





namespace PolTolerances.Shared.Ui.ViewModels.Zuordnungshilfe
{
    public class GmtViewmodel : BaseViewmodelFormmasseGruppen
    {
        public GmtViewmodel()
        {
            FormMasseGruppe = new FmGruppeGMT();
        }
        /// <summary>
        /// The setter writes into the group object first and then notifies, so bound controls read
        /// the new value.
        /// </summary>
        public ZuordnungsMethode.EFertigungsVerfahren? FertigungsVerfahren
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeGMT>().FertigungsVerfahren;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeGMT>().FertigungsVerfahren = value;
                OnPropertyChanged(nameof(FertigungsVerfahren));
            }
        }

        public bool? SchwindungsAnisotropieKannKompensiertWerden
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeGMT>().SchwindungsAnisotropieKannKompensiertWerden;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeGMT>().SchwindungsAnisotropieKannKompensiertWerden = value;
                OnPropertyChanged(nameof(SchwindungsAnisotropieKannKompensiertWerden));
            }
        }

        public bool? VerarbeitungsSchwindungKleiner0Komma5Prozent
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeGMT>().VerarbeitungsSchwindungKleiner0Komma5Prozent;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeGMT>().VerarbeitungsSchwindungKleiner0Komma5Prozent = value;
                OnPropertyChanged(nameof(VerarbeitungsSchwindungKleiner0Komma5Prozent));
            }
        }

        public override void MapFormmasseGruppeData(FormmasseGruppe source)
        {
            base.MapFormmasseGruppeData(source);
            // A source of any other group type keeps only what the base mapping copied.
            if (source is FmGruppeGMT == false) return;
            FmGruppeGMT fmGruppe = source as FmGruppeGMT;
            // Assigning through the properties rather than the fields raises a change notification
            // for each copied value.
            FertigungsVerfahren = fmGruppe.FertigungsVerfahren;
            VerarbeitungsSchwindungKleiner0Komma5Prozent = fmGruppe.VerarbeitungsSchwindungKleiner0Komma5Prozent;
            SchwindungsAnisotropieKannKompensiertWerden = fmGruppe.SchwindungsAnisotropieKannKompensiertWerden;
        }

    }

}
