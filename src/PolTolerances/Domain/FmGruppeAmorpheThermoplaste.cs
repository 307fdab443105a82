/*
 * Records three nullable user choices for one material group and turns them into integer ratings,
 * decision texts, open tasks and a saveable input list. Every Bewertung method and both listing
 * methods read the same three backing fields directly, so a null field means "not yet answered"
 * throughout and makes the dependent rating null. The property setters raise OnPropertyChanged,
 * which is why the reset and restore paths assign through the properties instead of the fields.
 * The ratings need a matching pair of group and range before they produce a value.
 */
using System.Collections.Generic;
using PolTolerances.Definitions;
using static PolTolerances.Domain.ZuordnungsMethode;
using Language = GallaVex.Language;

namespace PolTolerances.Domain
{
    /// <summary>
    /// Derived group whose ratings come only from the production method and the pair of shrinkage
    /// anisotropy answers; stiffness is fixed.
    /// </summary>
    public class FmGruppeAmorpheThermoplaste : FormmasseGruppe
    {
        /// <summary>
        /// Stays null until the user picks a method; BewertungFertigungsverfahren and
        /// OffeneAufgaben treat null as unanswered.
        /// </summary>
        private EFertigungsVerfahren? _fertigungsVerfahren = null;
        /// <summary>
        /// The range enum has separate "Ohne…" and "Mit…" members, and only those that fit the
        /// chosen group produce a rating.
        /// </summary>
        private ESchwindungsAnisotropieBereich? _schwindungsAnisotropieBereich = null;
        /// <summary>
        /// Selects which half of the range enum is valid; both rating methods check this field
        /// before the range.
        /// </summary>
        private ESchwindungsAnisotropieGruppe? _schwindungsAnisotropieGruppe = null;

        public FmGruppeAmorpheThermoplaste()
        {
            // Tags the instance with its group so the base class and callers can tell the
            // subclasses apart.
            this.TypeOfFormmasseGruppe = MethodeZuordnungsHilfen.EFormmasseGruppe.AmorpheThermoplaste;
        }

        public override void ResetForNewProject()
        {
            // Base state is cleared first, then each answer through its property so that bound
            // views see the change.
            base.ResetForNewProject();
            this.FertigungsVerfahren = null;
            this.SchwindungsAnisotropieBereich = null;
            this.SchwindungsAnisotropieGruppe = null;
        }

        public EFertigungsVerfahren? FertigungsVerfahren
        {
            get { return _fertigungsVerfahren; }
            set
            {
                _fertigungsVerfahren = value;
                OnPropertyChanged("FertigungsVerfahren");
            }
        }
        public ESchwindungsAnisotropieBereich? SchwindungsAnisotropieBereich
        {
            get { return _schwindungsAnisotropieBereich; }
            set
            {
                _schwindungsAnisotropieBereich = value;
                OnPropertyChanged("SchwindungsAnisotropieBereich");
            }
        }
        public ESchwindungsAnisotropieGruppe? SchwindungsAnisotropieGruppe
        {
            get { return _schwindungsAnisotropieGruppe; }
            set
            {
                _schwindungsAnisotropieGruppe = value;
                OnPropertyChanged("SchwindungsAnisotropieGruppe");
            }
        }

        /// <summary>
        /// Constant for this group and independent of every input, so it is never null.
        /// </summary>
        public override int? BewertungDerFormstoffSteifigkeit()
        {
            return 1;
        }

        /// <summary>
        /// Null when unanswered, and also for any chosen method other than the two listed, so a
        /// caller cannot tell the two cases apart from the result.
        /// </summary>
        public override int? BewertungFertigungsverfahren()
        {
            if (_fertigungsVerfahren == null)
                return null;

            switch (_fertigungsVerfahren)
            {
                case EFertigungsVerfahren.Spritzgiessen:
                case EFertigungsVerfahren.Spritzpraegen:
                    return 1;
            }

            return null;
        }

        /// <summary>
        /// Both answers are required and must belong together: for example, group Ohne with range
        /// OhneKleiner0Komma5Prozent gives 0, while group Ohne with range MitKleiner0Komma5Prozent
        /// matches no case and falls through to null.
        /// </summary>
        public override int? BewertungRechenwertVerarbeitungsSchwindung()
        {
            if (_schwindungsAnisotropieGruppe == null)
                return null;
            if (_schwindungsAnisotropieBereich == null)
                return null;

            // Ohne gives 0 below 0.5 percent and 1 for both ranges above it, whatever the size of
            // the difference.
            if (_schwindungsAnisotropieGruppe == ESchwindungsAnisotropieGruppe.Ohne)
            {
                switch (_schwindungsAnisotropieBereich)
                {
                    case ESchwindungsAnisotropieBereich.OhneKleiner0Komma5Prozent:
                        return 0;
                    case ESchwindungsAnisotropieBereich.OhneGroesser0Komma5ProzentMax10Prozent:
                        return 1;
                    case ESchwindungsAnisotropieBereich.OhneGroesser0Komma5ProzentGroesser10Prozent:
                        return 1;
                }
            }
            else if (_schwindungsAnisotropieGruppe == ESchwindungsAnisotropieGruppe.Mit)
            {
                switch (_schwindungsAnisotropieBereich)
                {
                    case ESchwindungsAnisotropieBereich.MitKleiner0Komma5Prozent:
                        return 0;
                    case ESchwindungsAnisotropieBereich.MitGroesserGleich0Komma5Prozent:
                        return 1;
                }
            }

            return null;
        }

        /// <summary>
        /// Same structure and pairing rule as the processing-shrinkage rating, with a different
        /// table: Ohne gives 2, 1, 2 across its three ranges, and Mit gives 3 for both of its
        /// ranges.
        /// </summary>
        public override int? BewertungSchwindungsunterschiede()
        {
            if (_schwindungsAnisotropieGruppe == null)
                return null;
            if (_schwindungsAnisotropieBereich == null)
                return null;

            if (_schwindungsAnisotropieGruppe == ESchwindungsAnisotropieGruppe.Ohne)
            {
                switch (_schwindungsAnisotropieBereich)
                {
                    case ESchwindungsAnisotropieBereich.OhneKleiner0Komma5Prozent:
                        return 2;
                    case ESchwindungsAnisotropieBereich.OhneGroesser0Komma5ProzentMax10Prozent:
                        return 1;
                    case ESchwindungsAnisotropieBereich.OhneGroesser0Komma5ProzentGroesser10Prozent:
                        return 2;
                }
            }
            else if (_schwindungsAnisotropieGruppe == ESchwindungsAnisotropieGruppe.Mit)
            {
                switch (_schwindungsAnisotropieBereich)
                {
                    case ESchwindungsAnisotropieBereich.MitKleiner0Komma5Prozent:
                        return 3;
                    case ESchwindungsAnisotropieBereich.MitGroesserGleich0Komma5Prozent:
                        return 3;
                }
            }

            return null;
        }

        /// <summary>
        /// Produces human-readable lines for the decisions made so far, beginning with the group
        /// heading, which is always present even when nothing has been answered.
        /// </summary>
        public override List<string> EntscheidungenAsStringItems()
        {

            var result = new List<string>();

            result.Add(Language.Properties.Resources.FmGruppeAmorpheTP);

            if (_fertigungsVerfahren != null)
                result.Add(GetFertigungsverfahrenAsText(_fertigungsVerfahren));
            if (_schwindungsAnisotropieGruppe != null)
                switch (_schwindungsAnisotropieGruppe)
                {
                    case ESchwindungsAnisotropieGruppe.Mit:
                        result.Add(Language.Properties.Resources.FMasseMitSwAnisotropie);
                        break;
                    case ESchwindungsAnisotropieGruppe.Ohne:
                        result.Add(Language.Properties.Resources.FMasseOhneSwAnisotropie);
                        break;
                }
            // The range text is added even when it does not fit the chosen group, unlike the
            // ratings, which return null for such a pair.
            if (_schwindungsAnisotropieBereich != null)
                switch (_schwindungsAnisotropieBereich)
                {
                    case ESchwindungsAnisotropieBereich.MitGroesserGleich0Komma5Prozent:
                        result.Add(Language.Properties.Resources.VSchwindungGroesser0Komma5Prozent);
                        break;
                    case ESchwindungsAnisotropieBereich.OhneKleiner0Komma5Prozent:
                    case ESchwindungsAnisotropieBereich.MitKleiner0Komma5Prozent:
                        result.Add(Language.Properties.Resources.VSchwindungKleiner0Komma5Prozent);
                        break;
                    case ESchwindungsAnisotropieBereich.OhneGroesser0Komma5ProzentGroesser10Prozent:
                        result.Add(Language.Properties.Resources.VSchwindungGroesser0Komma5ProzentMitUnterscheidenGroesser10Prozent);
                        break;
                    case ESchwindungsAnisotropieBereich.OhneGroesser0Komma5ProzentMax10Prozent:
                        result.Add(Language.Properties.Resources.VSchwindungGroesser0Komma5ProzentMitUnterscheidenMax10Prozent);
                        break;
                }


            return result;
        }

        /// <summary>
        /// Appends this group's answers after the base entries, keyed by property name so that
        /// SetInputs can find them again; null answers are stored as null values.
        /// </summary>
        public override List<KeyValuePair<string, object>> GetInputs()
        {
            var inp = base.GetInputs();
            inp.Add(new KeyValuePair<string, object>(nameof(FertigungsVerfahren), _fertigungsVerfahren));
            inp.Add(new KeyValuePair<string, object>(nameof(SchwindungsAnisotropieGruppe), _schwindungsAnisotropieGruppe));
            inp.Add(new KeyValuePair<string, object>(nameof(SchwindungsAnisotropieBereich), _schwindungsAnisotropieBereich));
            return inp;
        }

        /// <summary>
        /// The base is restored first, then each answer through its setter, so change notifications
        /// fire for every restored value.
        /// </summary>
        public override void SetInputs(List<KeyValuePair<string, object>> inputs)
        {
            base.SetInputs(inputs);
            FertigungsVerfahren = ExtractInputsData<EFertigungsVerfahren?>(inputs, nameof(FertigungsVerfahren));
            SchwindungsAnisotropieGruppe = ExtractInputsData<ESchwindungsAnisotropieGruppe?>(inputs, nameof(SchwindungsAnisotropieGruppe));
            SchwindungsAnisotropieBereich = ExtractInputsData<ESchwindungsAnisotropieBereich?>(inputs, nameof(SchwindungsAnisotropieBereich));
        }

        /// <summary>
        /// Lists the questions that are still unanswered for this group.
        /// </summary>
        public override List<Aufgabe> OffeneAufgaben()
        {
            var result = new List<Aufgabe>();

            // The two shrinkage questions are only offered after a method is chosen, so with
            // nothing answered the list holds exactly one task.
            if (_fertigungsVerfahren == null)
            {
                result.Add(new Aufgabe() { Kurzbeschreibung = "Fertigungsverfahren_auswählen", Beschreibung = "DescFertVerfahrenAuswählen" });
            }
            else
            {
                if (_schwindungsAnisotropieGruppe == null)
                    result.Add(new Aufgabe() { Kurzbeschreibung = "EntscheidungSchwAnisotropie", Beschreibung = "DescEntscheidungSchwAnisotropie" });
                if (_schwindungsAnisotropieBereich == null)
                    result.Add(new Aufgabe() { Kurzbeschreibung = "EntscheidungVerarbSchwindung", Beschreibung = "DescEntscheidungVerarbSchwindung" });
            }

            return result;
        }
    }
}
