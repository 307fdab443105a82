/*
 * Scores one molding-compound group from two yes/no answers held in nullable fields, where null
 * means not yet answered. The scoring overrides return null while an answer they depend on is
 * still missing. OffeneAufgaben reports a task for each missing answer that the scores need, and
 * EntscheidungenAsStringItems lists the answers given as resource texts. GetInputs and SetInputs
 * copy the two answers under their property names, after the base class's own entries.
 * ResetForNewProject clears both answers through the setters, so OnPropertyChanged runs for each.
 */
using System.Collections.Generic;
using GallaVex.Language.Properties;
using static PolTolerances.Domain.DomainModelBase;

namespace PolTolerances.Domain
{
    /// <summary>
    /// The shrinkage-anisotropy answer is asked for only when the processing-shrinkage answer is
    /// false; when that answer is true, the anisotropy answer does not affect any result.
    /// </summary>
    public class FmGruppeLCP : FormmasseGruppe
    {
        #region Fields

        /// <summary>
        /// Null means unanswered. It is read only after
        /// _verarbeitungsSchwindungKleiner0Komma5Prozent is known to be false.
        /// </summary>
        private bool? _schwindungsAnisotropieKannKompensiertWerden;
        /// <summary>
        /// The first answer in the decision chain; while it is null, both shrinkage scores return
        /// null.
        /// </summary>
        private bool? _verarbeitungsSchwindungKleiner0Komma5Prozent;

        #endregion Fields

        #region Constructors

        public FmGruppeLCP()
        {
            // Tags the instance with its group type; it is set once here and not changed elsewhere
            // in this class.
            TypeOfFormmasseGruppe = MethodeZuordnungsHilfen.EFormmasseGruppe.LCP;
        }
        #endregion Constructors

        #region Properties

        public bool? SchwindungsAnisotropieKannKompensiertWerden
        {
            get => _schwindungsAnisotropieKannKompensiertWerden;
            set
            {
                _schwindungsAnisotropieKannKompensiertWerden = value;
                OnPropertyChanged(nameof(SchwindungsAnisotropieKannKompensiertWerden));
            }
        }

        public bool? VerarbeitungsSchwindungKleiner0Komma5Prozent
        {
            get => _verarbeitungsSchwindungKleiner0Komma5Prozent;
            set
            {
                _verarbeitungsSchwindungKleiner0Komma5Prozent = value;
                OnPropertyChanged(nameof(VerarbeitungsSchwindungKleiner0Komma5Prozent));
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Stiffness and manufacturing-process scores are fixed at 1 for this group and need no
        /// input.
        /// </summary>
        public override int? BewertungDerFormstoffSteifigkeit() => 1;

        public override int? BewertungFertigungsverfahren() => 1;

        /// <summary>
        /// Maps the answer to a score: null while unanswered, 0 when true (below 0.5 %), and 1 when
        /// false.
        /// </summary>
        public override int? BewertungRechenwertVerarbeitungsSchwindung()
        {
            if (!_verarbeitungsSchwindungKleiner0Komma5Prozent.HasValue)
                return null;
            if (_verarbeitungsSchwindungKleiner0Komma5Prozent.Value)
                return 0;
            return 1;
        }

        /// <summary>
        /// The anisotropy answer is consulted only when shrinkage is not below 0.5 %. For example,
        /// false then true gives 1, false then false gives 2, and false then null gives null.
        /// </summary>
        public override int? BewertungSchwindungsunterschiede()
        {
            if (!_verarbeitungsSchwindungKleiner0Komma5Prozent.HasValue)
                return null;
            if (_verarbeitungsSchwindungKleiner0Komma5Prozent.Value)
                return 1;
            if (!_schwindungsAnisotropieKannKompensiertWerden.HasValue)
                return null;

            return _schwindungsAnisotropieKannKompensiertWerden.Value ? 1 : 2;
        }

        /// <summary>
        /// The group label always comes first. The shrinkage line is added only once that answer is
        /// set, and an anisotropy line follows only if shrinkage was false and the anisotropy
        /// answer is also set.
        /// </summary>
        public override List<string> EntscheidungenAsStringItems()
        {
            List<string> entscheidungenAsStringItems = new List<string>();
            entscheidungenAsStringItems.Add(Resources.FmGruppeLCP);

            if (_verarbeitungsSchwindungKleiner0Komma5Prozent.HasValue)
            {
                if (_verarbeitungsSchwindungKleiner0Komma5Prozent.Value)
                    entscheidungenAsStringItems.Add(Resources.MaxVSchwindungKleinerGleich0Komma5Prozent);
                else
                {
                    entscheidungenAsStringItems.Add(Resources.MaxVSchwindungGroesser0Komma5Prozent);
                    if (_schwindungsAnisotropieKannKompensiertWerden.HasValue)
                    {
                        if (_schwindungsAnisotropieKannKompensiertWerden.Value)
                            entscheidungenAsStringItems.Add(Resources.EinflussSchwAnisotropieKannKompensiertWerden);
                        else
                            entscheidungenAsStringItems.Add(Resources.EinflussSchwAnisotropieKannNichtKompensiertWerden);
                    }
                }
            }
            return entscheidungenAsStringItems;
        }

        /// <summary>
        /// Appends to the list that base.GetInputs returns. The keys are the property names that
        /// SetInputs looks up again.
        /// </summary>
        public override List<KeyValuePair<string, object>> GetInputs()
        {
            List<KeyValuePair<string, object>> list = base.GetInputs();
            list.Add(new KeyValuePair<string, object>(nameof(VerarbeitungsSchwindungKleiner0Komma5Prozent), _verarbeitungsSchwindungKleiner0Komma5Prozent));
            list.Add(new KeyValuePair<string, object>(nameof(SchwindungsAnisotropieKannKompensiertWerden), _schwindungsAnisotropieKannKompensiertWerden));
            return list;
        }

        /// <summary>
        /// Asks for the shrinkage answer first. The anisotropy answer is requested only once
        /// shrinkage is known to be false, so at most one task is returned.
        /// </summary>
        public override List<Aufgabe> OffeneAufgaben()
        {
            var aufgabenList = new List<Aufgabe>();
            if (!VerarbeitungsSchwindungKleiner0Komma5Prozent.HasValue)
                aufgabenList.Add(new Aufgabe { Kurzbeschreibung = "...", Beschreibung = "..." });
            else if (!VerarbeitungsSchwindungKleiner0Komma5Prozent.Value && !SchwindungsAnisotropieKannKompensiertWerden.HasValue)
                aufgabenList.Add(new Aufgabe { Kurzbeschreibung = "...", Beschreibung = "..." });
            return aufgabenList;
        }

        /// <summary>
        /// Assigns through the properties rather than the fields, so change notifications go out
        /// for the cleared values.
        /// </summary>
        public override void ResetForNewProject()
        {
            base.ResetForNewProject();
            VerarbeitungsSchwindungKleiner0Komma5Prozent = null;
            SchwindungsAnisotropieKannKompensiertWerden = null;
        }

        /// <summary>
        /// Reads each answer back by the same nameof keys that GetInputs writes, going through the
        /// setters.
        /// </summary>
        public override void SetInputs(List<KeyValuePair<string, object>> inputs)
        {
            base.SetInputs(inputs);
            VerarbeitungsSchwindungKleiner0Komma5Prozent = ExtractInputsData<bool?>(inputs, nameof(VerarbeitungsSchwindungKleiner0Komma5Prozent));
            SchwindungsAnisotropieKannKompensiertWerden = ExtractInputsData<bool?>(inputs, nameof(SchwindungsAnisotropieKannKompensiertWerden));
        }
        #endregion Methods
    }
}
