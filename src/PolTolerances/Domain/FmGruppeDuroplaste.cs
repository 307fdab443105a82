/*
 * Stores three nullable answers for one material group and maps them to integer ratings, decision
 * texts and open tasks. A nullable bool splits the flow: when it is true, the differences answer
 * is ignored, and when it is false, that answer is required before the differences rating and its
 * text appear. The setters raise OnPropertyChanged, and reset and restore go through them.
 * GetInputs and SetInputs round-trip the three answers by property name after the base entries.
 */
using System.Collections.Generic;
using PolTolerances.Definitions;
using static PolTolerances.Domain.ZuordnungsMethode;
using Language = GallaVex.Language;

namespace PolTolerances.Domain
{
    /// <summary>
    /// Derived group in which the shrinkage flag decides whether the differences enum is consulted
    /// at all.
    /// </summary>
    public class FmGruppeDuroplaste : FormmasseGruppe
    {
        private EFertigungsVerfahren? _fertigungsVerfahren = null;
        /// <summary>
        /// Only meaningful when the processing-shrinkage flag is false; it is left untouched, not
        /// cleared, when the flag changes.
        /// </summary>
        private EDuroplasteSchwindungUnterschiede? _schwindUnterschiedeBeiGroesser0Komma5Prozent = null;
        /// <summary>
        /// Null means unanswered; true and false choose between the two rating paths in the
        /// Bewertung methods.
        /// </summary>
        private bool? _verarbeitungsSchwindungKleiner0Komma5Prozent = null;

        public FmGruppeDuroplaste()
        {
            // Tags the instance with its group for the base class and callers.
            this.TypeOfFormmasseGruppe = MethodeZuordnungsHilfen.EFormmasseGruppe.Duroplaste;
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

        public EDuroplasteSchwindungUnterschiede? SchwindungsUnterschiedeBeGroesser0Komma5Prozent
        {
            get { return _schwindUnterschiedeBeiGroesser0Komma5Prozent; }
            set
            {
                _schwindUnterschiedeBeiGroesser0Komma5Prozent = value;
                OnPropertyChanged("SchwindungsUnterschiedeBeGroesser0Komma5Prozent");
            }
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

        public override void ResetForNewProject()
        {
            base.ResetForNewProject();

            this.FertigungsVerfahren = null;
            this.SchwindungsUnterschiedeBeGroesser0Komma5Prozent = null;
            this.VerarbeitungsSchwindungKleiner0Komma5Prozent = null;
        }

        public override List<KeyValuePair<string, object>> GetInputs()
        {
            var inp = base.GetInputs();
            inp.Add(new KeyValuePair<string, object>(nameof(FertigungsVerfahren), _fertigungsVerfahren));
            inp.Add(new KeyValuePair<string, object>(nameof(SchwindungsUnterschiedeBeGroesser0Komma5Prozent), _schwindUnterschiedeBeiGroesser0Komma5Prozent));
            inp.Add(new KeyValuePair<string, object>(nameof(VerarbeitungsSchwindungKleiner0Komma5Prozent), _verarbeitungsSchwindungKleiner0Komma5Prozent));
            return inp;
        }

        public override void SetInputs(List<KeyValuePair<string, object>> inputs)
        {
            base.SetInputs(inputs);
            FertigungsVerfahren = ExtractInputsData<EFertigungsVerfahren?>(inputs, nameof(FertigungsVerfahren));
            SchwindungsUnterschiedeBeGroesser0Komma5Prozent = ExtractInputsData<EDuroplasteSchwindungUnterschiede?>(inputs, nameof(SchwindungsUnterschiedeBeGroesser0Komma5Prozent));
            VerarbeitungsSchwindungKleiner0Komma5Prozent = ExtractInputsData<bool?>(inputs, nameof(VerarbeitungsSchwindungKleiner0Komma5Prozent));
        }

        /// <summary>
        /// Returns null until the flag is answered, then 0 for true and 1 for false, with no
        /// dependence on the method or the differences enum.
        /// </summary>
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
        /// The result depends on the flag first: true gives 2 whatever the differences enum holds;
        /// false needs the enum, and then Ca10Prozent gives 1, Ca20Prozent gives 2 and
        /// GroesserGleich30Prozent gives 3.
        /// </summary>
        public override int? BewertungSchwindungsunterschiede()
        {
            //Wenn Verarbeitungsschwindung GROESSER 0.5% ist dann das auswählen wie groß der Unterschied ist
            if (_verarbeitungsSchwindungKleiner0Komma5Prozent == null)
                return null;
            // The cast to bool is reached only after the null check above, and this guard makes
            // sure the enum cast below has a value when the flag is false.
            if ((bool)(!_verarbeitungsSchwindungKleiner0Komma5Prozent) && _schwindUnterschiedeBeiGroesser0Komma5Prozent == null)
                return null;

            if ((bool)_verarbeitungsSchwindungKleiner0Komma5Prozent)
                return 2;
            else if (!(bool)_verarbeitungsSchwindungKleiner0Komma5Prozent)
                switch ((EDuroplasteSchwindungUnterschiede)_schwindUnterschiedeBeiGroesser0Komma5Prozent)
                {
                    case EDuroplasteSchwindungUnterschiede.Ca10Prozent:
                        return 1;
                    case EDuroplasteSchwindungUnterschiede.Ca20Prozent:
                        return 2;
                    case EDuroplasteSchwindungUnterschiede.GroesserGleich30Prozent:
                        return 3;
                }
            else
                return 2;

            return null;
        }

        public override int? BewertungDerFormstoffSteifigkeit()
        {
            return 1;
        }

        /// <summary>
        /// Any chosen method other than Formpressen rates 1, and Formpressen rates 2; only an
        /// unanswered method gives null.
        /// </summary>
        public override int? BewertungFertigungsverfahren()
        {
            //Fertigungsverfahren wählt NUR zwischen der Bewertung aus (1 = Spritzen / 2 = Pressen)
            if (_fertigungsVerfahren == null)
                return null;

            if (_fertigungsVerfahren == EFertigungsVerfahren.Formpressen)
                return 2;
            return 1;
        }

        /// <summary>
        /// The heading always comes first, then the method text, then the shrinkage text, and the
        /// differences text only on the false branch.
        /// </summary>
        public override List<string> EntscheidungenAsStringItems()
        {
            var result = new List<string>();

            result.Add(Language.Properties.Resources.FmGruppeDuroplaste);

            if (_fertigungsVerfahren != null)
                result.Add(GetFertigungsverfahrenAsText(_fertigungsVerfahren));
            if (_verarbeitungsSchwindungKleiner0Komma5Prozent != null)
                if ((bool)_verarbeitungsSchwindungKleiner0Komma5Prozent)
                    result.Add(Language.Properties.Resources.MaxVSchwindungKleinerGleich0Komma5Prozent);
                else if (!(bool)_verarbeitungsSchwindungKleiner0Komma5Prozent)
                {
                    result.Add(Language.Properties.Resources.MaxVSchwindungGroesser0Komma5Prozent);
                    if (SchwindungsUnterschiedeBeGroesser0Komma5Prozent != null)
                        switch (SchwindungsUnterschiedeBeGroesser0Komma5Prozent)
                        {
                            case EDuroplasteSchwindungUnterschiede.Ca10Prozent:
                                result.Add(Language.Properties.Resources.SchwUnterschiedeCa10Prozent);
                                break;
                            case EDuroplasteSchwindungUnterschiede.Ca20Prozent:
                                result.Add(Language.Properties.Resources.SchwUnterschiedeCa20Prozent);
                                break;
                            case EDuroplasteSchwindungUnterschiede.GroesserGleich30Prozent:
                                result.Add(Language.Properties.Resources.SchwUnterschiedeGroesserGleich30Prozent);
                                break;
                        }
                }

            return result;
        }

        /// <summary>
        /// Unlike the amorphous group, the shrinkage task is listed regardless of the method; the
        /// follow-up task appears only when the flag is false and the enum is still null.
        /// </summary>
        public override List<Aufgabe> OffeneAufgaben()
        {
            var result = new List<Aufgabe>();

            if (_fertigungsVerfahren == null)
                result.Add(new Aufgabe() { Kurzbeschreibung = "Fertigungsverfahren_auswählen", Beschreibung = "DescFertVerfahrenAuswählen" });

            if (_verarbeitungsSchwindungKleiner0Komma5Prozent == null)
                result.Add(new Aufgabe() { Kurzbeschreibung = "EntscheidungVerarbSchwindung", Beschreibung = "DescEntscheidungVerarbSchwindung" });
            else if ((bool)(!_verarbeitungsSchwindungKleiner0Komma5Prozent) && _schwindUnterschiedeBeiGroesser0Komma5Prozent == null)
                result.Add(new Aufgabe() { Kurzbeschreibung = "EntscheidungSchwAnisotropie", Beschreibung = "DescEntscheidungSchwAnisotropie" });

            return result;
        }
    }
}
