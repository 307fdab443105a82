/*
 * Keeps three nullable answers for one material group and derives ratings, decision texts and open
 * tasks from them. The shrinkage flag gates the second bool: when it is true, the compensation
 * answer is ignored in the ratings and the texts, and when it is false, that answer decides the
 * differences rating. The production method feeds no rating here and only appears in the texts and
 * the tasks. The setters raise OnPropertyChanged, and reset and restore use them.
 */
using System.Collections.Generic;
using PolTolerances.Definitions;
using static PolTolerances.Domain.ZuordnungsMethode;
using Language = GallaVex.Language;

namespace PolTolerances.Domain
{
    /// <summary>
    /// Derived group whose method and stiffness ratings are constants, so only the two bool answers
    /// change the results.
    /// </summary>
    public class FmGruppeGMT : FormmasseGruppe
    {
        private EFertigungsVerfahren? _fertigungsVerfahren = null;
        /// <summary>
        /// Consulted only when the processing-shrinkage flag is false.
        /// </summary>
        private bool? _schwindungsAnisotropieKannKompensiertWerden = null;
        private bool? _verarbeitungsSchwindungKleiner0Komma5Prozent = null;

        public FmGruppeGMT()
        {
            // Tags the instance with its group for the base class and callers.
            this.TypeOfFormmasseGruppe = MethodeZuordnungsHilfen.EFormmasseGruppe.GMT;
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

        public bool? SchwindungsAnisotropieKannKompensiertWerden
        {
            get { return _schwindungsAnisotropieKannKompensiertWerden; }
            set
            {
                _schwindungsAnisotropieKannKompensiertWerden = value;
                OnPropertyChanged("SchwindungsAnisotropieKannKompensiertWerden");
            }
        }

        public bool? VerarbeitungsSchwindungKleiner0Komma5Prozent
        {
            get { return _verarbeitungsSchwindungKleiner0Komma5Prozent; }
            set
            {
                _verarbeitungsSchwindungKleiner0Komma5Prozent = value;
                OnPropertyChanged("VerarbeitungsSchwindungKleiner0Komma5Prozent");
            }
        }

        public override int? BewertungDerFormstoffSteifigkeit()
        {
            return 1;
        }

        /// <summary>
        /// Constant 2 even while FertigungsVerfahren is null, unlike the other groups, which return
        /// null for an unanswered method.
        /// </summary>
        public override int? BewertungFertigungsverfahren()
        {
            return 2;
        }

        public override int? BewertungRechenwertVerarbeitungsSchwindung()
        {
            //Wenn Verarbeitungsschwindung KLEINER 0.5% ist dann Bereich 0...1.0 sonst 1.0...3.0
            if (_verarbeitungsSchwindungKleiner0Komma5Prozent == null)
                return null;

            if ((bool)_verarbeitungsSchwindungKleiner0Komma5Prozent)
                return 0;
            else
                return 1;
        }

        /// <summary>
        /// Worked cases: flag null gives null; flag true gives 2; flag false with compensation true
        /// gives 1, with compensation false gives 2, and with compensation null gives null.
        /// </summary>
        public override int? BewertungSchwindungsunterschiede()
        {
            //Wenn Verarbeitungsschwindung KLEINER/GLEICH 0.5% ist dann IMMER Wert 2
            if (_verarbeitungsSchwindungKleiner0Komma5Prozent == null)
                return null;

            if ((bool)_verarbeitungsSchwindungKleiner0Komma5Prozent)
                return 2;
            else
            {
                if (_schwindungsAnisotropieKannKompensiertWerden == null)
                    return null;
                return _schwindungsAnisotropieKannKompensiertWerden == true ? 1 : 2;
            }
        }

        public override List<string> EntscheidungenAsStringItems()
        {
            var result = new List<string>();

            // The heading is a literal string here, not a resource lookup as in the other groups,
            // so it does not follow the language setting.
            result.Add("Formmassegruppe: Glasmattenverstärkte Thermoplaste (GMT)");

            if (_fertigungsVerfahren != null)
                result.Add(GetFertigungsverfahrenAsText(_fertigungsVerfahren));
            // Compensation text is added only on the false branch, mirroring the rating logic.
            if (_verarbeitungsSchwindungKleiner0Komma5Prozent != null)
                if (_verarbeitungsSchwindungKleiner0Komma5Prozent == true)
                    result.Add(Language.Properties.Resources.MaxVSchwindungKleinerGleich0Komma5Prozent);
                else
                {
                    result.Add(Language.Properties.Resources.MaxVSchwindungGroesser0Komma5Prozent);
                    if (_schwindungsAnisotropieKannKompensiertWerden != null)
                        if (_schwindungsAnisotropieKannKompensiertWerden == true)
                            result.Add(Language.Properties.Resources.EinflussSchwAnisotropieKannKompensiertWerden);
                        else if (_schwindungsAnisotropieKannKompensiertWerden == false)
                            result.Add(Language.Properties.Resources.EinflussSchwAnisotropieKannNichtKompensiertWerden);
                }
            return result;
        }

        /// <summary>
        /// Keys are property names that SetInputs reads back; the entries are looked up by key, not
        /// by position.
        /// </summary>
        public override List<KeyValuePair<string, object>> GetInputs()
        {
            var inp = base.GetInputs();
            inp.Add(new KeyValuePair<string, object>(nameof(FertigungsVerfahren), _fertigungsVerfahren));
            inp.Add(new KeyValuePair<string, object>(nameof(VerarbeitungsSchwindungKleiner0Komma5Prozent), _verarbeitungsSchwindungKleiner0Komma5Prozent));
            inp.Add(new KeyValuePair<string, object>(nameof(SchwindungsAnisotropieKannKompensiertWerden), _schwindungsAnisotropieKannKompensiertWerden));
            return inp;
        }

        /// <summary>
        /// The method task is independent of the shrinkage tasks, and the compensation task appears
        /// only when the flag is explicitly false.
        /// </summary>
        public override List<Aufgabe> OffeneAufgaben()
        {
            var result = new List<Aufgabe>();

            if (_fertigungsVerfahren == null)
                result.Add(new Aufgabe() { Kurzbeschreibung = "Fertigungsverfahren_auswählen", Beschreibung = "DescFertVerfahrenAuswählen" });

            if (_verarbeitungsSchwindungKleiner0Komma5Prozent == null)
                result.Add(new Aufgabe() { Kurzbeschreibung = "EntscheidungVerarbSchwindung", Beschreibung = "DescEntscheidungVerarbSchwindung" });
            else if (_verarbeitungsSchwindungKleiner0Komma5Prozent == false && _schwindungsAnisotropieKannKompensiertWerden == null)
                result.Add(new Aufgabe() { Kurzbeschreibung = "...", Beschreibung = "..." });

            return result;
        }

        public override void ResetForNewProject()
        {
            // Base state is cleared first, then each answer through its setter so that listeners
            // are notified.
            base.ResetForNewProject();

            this.FertigungsVerfahren = null;
            this.VerarbeitungsSchwindungKleiner0Komma5Prozent = null;
            this.SchwindungsAnisotropieKannKompensiertWerden = null;
        }

        public override void SetInputs(List<KeyValuePair<string, object>> inputs)
        {
            // Base values are restored before this group's three answers, each assigned through
            // its property.
            base.SetInputs(inputs);
            FertigungsVerfahren = ExtractInputsData<EFertigungsVerfahren?>(inputs, nameof(FertigungsVerfahren));
            VerarbeitungsSchwindungKleiner0Komma5Prozent = ExtractInputsData<bool?>(inputs, nameof(VerarbeitungsSchwindungKleiner0Komma5Prozent));
            SchwindungsAnisotropieKannKompensiertWerden = ExtractInputsData<bool?>(inputs, nameof(SchwindungsAnisotropieKannKompensiertWerden));
        }
    }
}
