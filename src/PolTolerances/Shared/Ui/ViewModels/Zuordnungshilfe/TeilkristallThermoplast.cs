/*
 * Binds the view to the partly crystalline thermoplastics material group; each property reads and
 * writes the group object created in the constructor and notifies on change. Two flags steer a
 * derived visibility value: whether fillers and reinforcements are present, and whether the
 * maximum shrinkage exceeds 0.5. Setting the maximum-shrinkage flag to false also resets the
 * shrinkage-difference answer. MapFormmasseGruppeData copies a source group through the same
 * setters, so those side effects also run during mapping.
 */
using PolTolerances.Domain;
using GallaVex.Language.Properties;





namespace PolTolerances.Shared.Ui.ViewModels.Zuordnungshilfe
{
    public class TeilkristallThermoplastViewmodel : BaseViewmodelFormmasseGruppen
    {
        public TeilkristallThermoplastViewmodel()
        {
            FormMasseGruppe = new FmGruppeTeilkristThermoplaste();
        }

        public override void MapFormmasseGruppeData(FormmasseGruppe source)
        {
            base.MapFormmasseGruppeData(source);
            if (source is FmGruppeTeilkristThermoplaste == false) return;
            FmGruppeTeilkristThermoplaste fmGruppe = source as FmGruppeTeilkristThermoplaste;
            IsMitFuellUndVerstaerkungsStoffe = fmGruppe.FormmasseMitFuellUndVerstaerkungsStoffe;
            IsEModulGroesserGleich1200 = fmGruppe.IsEModulGroesserGleich1200;
            VerarbeitungsSchwindungOhneFuellUndVerstStoffe = fmGruppe.VerarbeitungsSchindungOhneFuellUndVerstStoffe;
            // This value is assigned before the maximum-shrinkage flag. If the source's flag is
            // false, the setter on the next line resets this value to null, so a source with true
            // here and false there ends with null.
            IsSchwindungsUnterschiedeGroesser10Prozent = fmGruppe.IsSchwindungsUnterschiedeGroesser10Prozent;
            IsMaxVerarbeitungsSchwindungGroesser0Komma5 = fmGruppe.MaxVerarbeitungsSchwindungGroesser0Komma5;
            IsSchwindungsanisotropieNichtNennenswert = fmGruppe.IsSchwindungsanisotropieNichtNennenswert;
        }

        /// <summary>
        /// Without the filler answer the inputs stay hidden, and without fillers they show. With
        /// fillers they show only when the maximum-shrinkage flag is true: fillers true with the
        /// flag null gives false, and true with true gives true.
        /// </summary>
        public bool CanVisibleInputsSchwindungsUnterschiede
        {
            get
            {
                if (IsMitFuellUndVerstaerkungsStoffe == null)
                {
                    return false;
                }
                else if (IsMitFuellUndVerstaerkungsStoffe == false)
                {
                    return true;
                }
                else if (FormMasseGruppe != null && CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().MaxVerarbeitungsSchwindungGroesser0Komma5 != null)
                {
                    return CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().MaxVerarbeitungsSchwindungGroesser0Komma5.Value;
                }
                else
                {
                    return false;
                }
            }

        }







        public bool? IsEModulGroesserGleich1200
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsEModulGroesserGleich1200;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsEModulGroesserGleich1200 = value;
                OnPropertyChanged(nameof(IsEModulGroesserGleich1200));
            }
        }

        public bool? IsMaxVerarbeitungsSchwindungGroesser0Komma5
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().MaxVerarbeitungsSchwindungGroesser0Komma5;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().MaxVerarbeitungsSchwindungGroesser0Komma5 = value;
                OnPropertyChanged(nameof(IsMaxVerarbeitungsSchwindungGroesser0Komma5));
                // The visibility value depends on this flag, so its notification is raised as
                // well.
                OnPropertyChanged(nameof(CanVisibleInputsSchwindungsUnterschiede));

                // to default
                if (value == false)
                {
                    IsSchwindungsUnterschiedeGroesser10Prozent = null;
                }
            }
        }



        public bool? IsMitFuellUndVerstaerkungsStoffe
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().FormmasseMitFuellUndVerstaerkungsStoffe;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().FormmasseMitFuellUndVerstaerkungsStoffe = value;
                OnPropertyChanged(nameof(IsMitFuellUndVerstaerkungsStoffe));
                // The visibility value reads this flag first, so the view is told to recompute it
                // too.
                OnPropertyChanged(nameof(CanVisibleInputsSchwindungsUnterschiede));
            }
        }

        /// <summary>
        /// This one is non-nullable, unlike most flags here, so it always holds true or false.
        /// </summary>
        public bool IsSchwindungsanisotropieNichtNennenswert
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsSchwindungsanisotropieNichtNennenswert;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsSchwindungsanisotropieNichtNennenswert = value;
                OnPropertyChanged(nameof(IsSchwindungsanisotropieNichtNennenswert));
            }
        }

        public bool? IsSchwindungsUnterschiedeGroesser10Prozent
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsSchwindungsUnterschiedeGroesser10Prozent;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().IsSchwindungsUnterschiedeGroesser10Prozent = value;
                OnPropertyChanged(nameof(IsSchwindungsUnterschiedeGroesser10Prozent));
            }
        }

        public FormmasseGruppe.EVerarbSchwindingOhneFuellUndVerstStoffe? VerarbeitungsSchwindungOhneFuellUndVerstStoffe
        {
            get
            {
                return CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().VerarbeitungsSchindungOhneFuellUndVerstStoffe;
            }

            set
            {
                CastFormmasseGruppe<FmGruppeTeilkristThermoplaste>().VerarbeitungsSchindungOhneFuellUndVerstStoffe = value;
                OnPropertyChanged(nameof(VerarbeitungsSchwindungOhneFuellUndVerstStoffe));
            }
        }


    }
}
