/*
 * Scores the group of soft-elastic thermoplastics and thermoplastic elastomers from three answers.
 * These are a nullable processing-shrinkage flag (at or above 1.5 %), a nullable Shore hardness
 * class, and a non-nullable anisotropy flag that defaults to false. Stiffness depends on hardness
 * alone, shrinkage differences on the shrinkage and anisotropy answers, and the
 * processing-shrinkage score on all three. Any score whose nullable inputs are unanswered returns
 * null, and OffeneAufgaben raises one task per missing nullable answer. GetInputs, SetInputs and
 * ResetForNewProject keep the three fields in step under their property names.
 */
using System.Collections.Generic;
using GallaVex.Language.Properties;
using static PolTolerances.Domain.DomainModelBase;

namespace PolTolerances.Domain
{
    public class FmGruppeWeichelastischeTpUndTpe : FormmasseGruppe
    {
        #region Fields

        /// <summary>
        /// Hardness class; null blocks both the stiffness score and the processing-shrinkage score.
        /// </summary>
        private EHaerte? _haerte;
        /// <summary>
        /// Non-nullable, so it never makes a score null and never raises a task; unset simply
        /// counts as false.
        /// </summary>
        private bool _isSchwindungsanisotropieNennenswert;
        private bool? _isVerarbeitungsSchwindungGroesserGleich1Komma5Prozent;

        #endregion Fields

        #region Constructors

        /// <summary>
        /// Tags the instance with its group type.
        /// </summary>
        public FmGruppeWeichelastischeTpUndTpe()
        {
            TypeOfFormmasseGruppe = MethodeZuordnungsHilfen.EFormmasseGruppe.WeichelastischeTpUndTpe;
        }
        #endregion Constructors

        #region Properties

        public bool? IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent
        {
            get => _isVerarbeitungsSchwindungGroesserGleich1Komma5Prozent;
            set
            {
                _isVerarbeitungsSchwindungGroesserGleich1Komma5Prozent = value;
                OnPropertyChanged(nameof(IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent));
            }
        }

        public EHaerte? Haerte
        {
            get => _haerte;
            set
            {
                _haerte = value;
                OnPropertyChanged(nameof(Haerte));
            }
        }

        public bool IsSchwindungsanisotropieNennenswert
        {
            get => _isSchwindungsanisotropieNennenswert;
            set
            {
                _isSchwindungsanisotropieNennenswert = value;
                OnPropertyChanged(nameof(IsSchwindungsanisotropieNennenswert));
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// The anisotropy flag goes back to false because it cannot hold null. The other two
        /// answers become unanswered, and all three setters raise change notifications.
        /// </summary>
        public override void ResetForNewProject()
        {
            base.ResetForNewProject();
            Haerte = null;
            IsSchwindungsanisotropieNennenswert = false;
            IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent = null;
        }

        /// <summary>
        /// Appends the three answers to the base list, using the property names as keys.
        /// </summary>
        public override List<KeyValuePair<string, object>> GetInputs()
        {
            List<KeyValuePair<string, object>> list = base.GetInputs();
            list.Add(new KeyValuePair<string, object>(nameof(Haerte), _haerte));
            list.Add(new KeyValuePair<string, object>(nameof(IsSchwindungsanisotropieNennenswert), _isSchwindungsanisotropieNennenswert));
            list.Add(new KeyValuePair<string, object>(nameof(IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent), _isVerarbeitungsSchwindungGroesserGleich1Komma5Prozent));
            return list;
        }

        /// <summary>
        /// Reads the values back by the same keys; the anisotropy flag is read as a non-nullable
        /// bool.
        /// </summary>
        public override void SetInputs(List<KeyValuePair<string, object>> inputs)
        {
            base.SetInputs(inputs);
            IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent = ExtractInputsData<bool?>(inputs, nameof(IsVerarbeitungsSchwindungGroesserGleich1Komma5Prozent));
            IsSchwindungsanisotropieNennenswert = ExtractInputsData<bool>(inputs, nameof(IsSchwindungsanisotropieNennenswert));
            Haerte = ExtractInputsData<EHaerte?>(inputs, nameof(Haerte));
        }

        /// <summary>
        /// The manufacturing-process score is fixed at 1 for this group.
        /// </summary>
        public override int? BewertungFertigungsverfahren() => 1;

        /// <summary>
        /// Scores 2 only when shrinkage is at or above 1.5 % and anisotropy is notable, and 1
        /// otherwise. For example, true/false gives 1, and false/true also gives 1. A missing
        /// shrinkage answer gives null regardless of the flag.
        /// </summary>
        public override int? BewertungSchwindungsunterschiede()
        {
            if (!_isVerarbeitungsSchwindungGroesserGleich1Komma5Prozent.HasValue)
                return null;
            if (_isVerarbeitungsSchwindungGroesserGleich1Komma5Prozent.Value == true && _isSchwindungsanisotropieNennenswert == true)
                return 2;
            return 1;
        }

        /// <summary>
        /// Harder classes score lower: ShoreDGroesser35 gives 2, ShoreA50Bis90 gives 3 and
        /// ShoreAKleiner50 gives 4. A missing or unlisted hardness gives null.
        /// </summary>
        public override int? BewertungDerFormstoffSteifigkeit()
        {
            if (!_haerte.HasValue)
                return null;
            switch (_haerte.Value)
            {
                case EHaerte.ShoreDGroesser35:
                    return 2;
                case EHaerte.ShoreA50Bis90:
                    return 3;
                case EHaerte.ShoreAKleiner50:
                    return 4;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Needs both nullable answers even though 2 is the usual result. It returns 3 only for the
        /// combination of shrinkage at or above 1.5 %, notable anisotropy and ShoreAKleiner50; any
        /// other combination, such as ShoreA50Bis90 with the other two true, gives 2.
        /// </summary>
        public override int? BewertungRechenwertVerarbeitungsSchwindung()
        {
            if (!_isVerarbeitungsSchwindungGroesserGleich1Komma5Prozent.HasValue || !_haerte.HasValue)
                return null;
            if (_isVerarbeitungsSchwindungGroesserGleich1Komma5Prozent.Value == true && _isSchwindungsanisotropieNennenswert == true && _haerte.Value == EHaerte.ShoreAKleiner50)
                return 3;
            return 2;
        }

        /// <summary>
        /// Group label first, then the shrinkage answer, then the hardness class, each only when
        /// set. The anisotropy line is added only in the shrinkage-true case and only when the flag
        /// is false.
        /// </summary>
        public override List<string> EntscheidungenAsStringItems()
        {
            List<string> entscheidungenAsStringItems = new List<string>();
            entscheidungenAsStringItems.Add(Resources.FmGruppeTPE);
            if (_isVerarbeitungsSchwindungGroesserGleich1Komma5Prozent.HasValue)
            {
                if (_isVerarbeitungsSchwindungGroesserGleich1Komma5Prozent.Value == true)
                {
                    entscheidungenAsStringItems.Add(Resources.VSchwindungGroesser1Komma5Prozent);
                    if (_isSchwindungsanisotropieNennenswert == false)
                        entscheidungenAsStringItems.Add(Resources.SchwindAnisotropieNichtNennenswert);
                }
                else
                    entscheidungenAsStringItems.Add(Resources.VSchwindungKleiner1Komma5Prozent);
            }
            if (_haerte.HasValue)
            {
                // An unlisted enum value adds no text.
                switch (Haerte.Value)
                {
                    case EHaerte.ShoreDGroesser35:
                        entscheidungenAsStringItems.Add(Resources.HaerteShoreDGroesser35);
                        break;
                    case EHaerte.ShoreA50Bis90:
                        entscheidungenAsStringItems.Add(Resources.HaerteShoreA50bis90);
                        break;
                    case EHaerte.ShoreAKleiner50:
                        entscheidungenAsStringItems.Add(Resources.HaerteShoreAKleiner50);
                        break;
                    default:
                        break;
                }

            }


            return entscheidungenAsStringItems;
        }

        /// <summary>
        /// Checks the two nullable answers independently, so zero, one or two tasks can be
        /// returned. The anisotropy flag never produces a task.
        /// </summary>
        public override List<Aufgabe> OffeneAufgaben()
        {
            var aufgabenList = new List<Aufgabe>();
            if (!_isVerarbeitungsSchwindungGroesserGleich1Komma5Prozent.HasValue)
                aufgabenList.Add(new Aufgabe { Kurzbeschreibung = "AngabeVerarbSchwindungFehlen", Beschreibung = "DescAngabeVerarbSchwindungFehlen" });
            if (!_haerte.HasValue)
                aufgabenList.Add(new Aufgabe { Kurzbeschreibung = "ShoreHärteFehlt", Beschreibung = "DescShoreHärteFehlt" });
            return aufgabenList;
        }
        #endregion Methods
    }
}
