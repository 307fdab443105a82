/*
 * Binds the view to the soft elastic TP and TPE material group; each property forwards to the
 * group object created in the constructor and raises a change notification on every write.
 * MapFormmasseGruppeData runs the base mapping first. It then copies the hardness, the shrinkage
 * threshold flag and the anisotropy flag, but only when the source is of this group type.
 */
using PolTolerances.Domain;
using GallaVex.Language.Properties;





namespace PolTolerances.Shared.Ui.ViewModels.Zuordnungshilfe
{
    public class WeichelastischeTpUndTpeViewmodel : BaseViewmodelFormmasseGruppen
    {
        public WeichelastischeTpUndTpeViewmodel()
        {
            FormMasseGruppe = new FmGruppeWeichelastischeTpUndTpe();
        }

        public override void MapFormmasseGruppeData(FormmasseGruppe source)
        {
            base.MapFormmasseGruppeData(source);
            // A source of another group type leaves these three values as they were after the base
            // mapping.
            if (source is FmGruppeWeichelastischeTpUndTpe == false) return;
            FmGruppeWeichelastischeTpUndTpe fmGruppe = source as FmGruppeWeichelastischeTpUndTpe;
            IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent = fmGruppe.IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent;
            IsSchwindungsanisotropieNennenswert = fmGruppe.IsSchwindungsanisotropieNennenswert;
            Haerte = fmGruppe.Haerte;
        }

        public FormmasseGruppe.EHaerte? Haerte
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().Haerte;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().Haerte = value;
                OnPropertyChanged(nameof(Haerte));
            }
        }

        /// <summary>
        /// This is non-nullable, so it always holds true or false, while the hardness and the
        /// shrinkage flag may be null.
        /// </summary>
        public bool IsSchwindungsanisotropieNennenswert
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().IsSchwindungsanisotropieNennenswert;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().IsSchwindungsanisotropieNennenswert = value;
                OnPropertyChanged(nameof(IsSchwindungsanisotropieNennenswert));
            }
        }

        public bool? IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeWeichelastischeTpUndTpe>().IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent = value;
                OnPropertyChanged(nameof(IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent));
            }
        }


    }
}
