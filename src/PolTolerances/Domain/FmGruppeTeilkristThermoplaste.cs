/*
 * Scores the group of semi-crystalline thermoplastics from a tree of answers that splits on
 * whether the molding compound contains fillers and reinforcing agents. With fillers, the scores
 * depend on the maximum-processing-shrinkage answer and an anisotropy flag. Without fillers, they
 * depend on the E-modulus answer and a three-way shrinkage category. Both branches then adjust the
 * processing-shrinkage score with the "shrinkage differences above 10 %" answer, except when the
 * filled branch scores 0. Nullable fields hold unanswered states: scores return null on any
 * missing answer they need, and OffeneAufgaben lists those answers. GetInputs, SetInputs and
 * ResetForNewProject keep all six fields in step under their property names.
 */
using System.Collections.Generic;
using GallaVex.Language.Properties;
using static PolTolerances.Domain.DomainModelBase;
using static PolTolerances.Domain.ZuordnungsMethode;

namespace PolTolerances.Domain
{
    /// <summary>
    /// The fill answer is the root of every branch. Changing it switches which other fields the
    /// scores and the task list read.
    /// </summary>
    public class FmGruppeTeilkristThermoplaste : FormmasseGruppe
    {
        #region Fields

        /// <summary>
        /// Root decision; while it is null, the steifigkeit, rechenwert and schwindungsunterschiede
        /// scores are all null.
        /// </summary>
        private bool? _formmasseMitFuellUndVerstaerkungsStoffe;
        /// <summary>
        /// Read only in the unfilled branch. In the private unfilled helper it is checked only for
        /// presence; it does not change the value that helper returns.
        /// </summary>
        private bool? _isEModulGroesserGleich1200;
        /// <summary>
        /// Unlike the other answers, this flag is non-nullable and defaults to false, so it can
        /// never block a score. It is read only in the filled branch when maximum shrinkage is
        /// above 0.5 %.
        /// </summary>
        private bool _isSchwindungsanisotropieNichtNennenswert;
        /// <summary>
        /// Shared by both branches; when false, it lowers the processing-shrinkage score by one.
        /// </summary>
        private bool? _isSchwindungsUnterschiedeGroesser10Prozent;
        /// <summary>
        /// Read only in the filled branch.
        /// </summary>
        private bool? _maxVerarbeitungsSchwindungGroesser0Komma5;
        /// <summary>
        /// Three-way shrinkage category for unfilled compounds; the unfilled helper turns it into a
        /// base score of 1 to 3.
        /// </summary>
        private EVerarbSchwindingOhneFuellUndVerstStoffe? _verarbeitungsSchwindungOhneFuellUndVerstStoffe;

        #endregion Fields

        #region Constructors

        public FmGruppeTeilkristThermoplaste()
        {
            // Tags the instance with its group type for the code that dispatches on it.
            TypeOfFormmasseGruppe = MethodeZuordnungsHilfen.EFormmasseGruppe.TeilkristallineThermoplaste;
        }
        #endregion Constructors

        #region Properties

        public bool? FormmasseMitFuellUndVerstaerkungsStoffe
        {
            get => _formmasseMitFuellUndVerstaerkungsStoffe;
            set
            {
                _formmasseMitFuellUndVerstaerkungsStoffe = value;
                OnPropertyChanged(nameof(FormmasseMitFuellUndVerstaerkungsStoffe));
            }
        }

        public bool? IsEModulGroesserGleich1200
        {
            get => _isEModulGroesserGleich1200;
            set
            {
                _isEModulGroesserGleich1200 = value;
                OnPropertyChanged(nameof(IsEModulGroesserGleich1200));
            }
        }

        public bool IsSchwindungsanisotropieNichtNennenswert
        {
            get => _isSchwindungsanisotropieNichtNennenswert;
            set
            {
                _isSchwindungsanisotropieNichtNennenswert = value;
                OnPropertyChanged(nameof(IsSchwindungsanisotropieNichtNennenswert));
            }
        }

        public bool? IsSchwindungsUnterschiedeGroesser10Prozent
        {
            get => _isSchwindungsUnterschiedeGroesser10Prozent;
            set
            {
                _isSchwindungsUnterschiedeGroesser10Prozent = value;
                OnPropertyChanged(nameof(IsSchwindungsUnterschiedeGroesser10Prozent));
            }
        }

        public bool? MaxVerarbeitungsSchwindungGroesser0Komma5
        {
            get => _maxVerarbeitungsSchwindungGroesser0Komma5;
            set
            {
                _maxVerarbeitungsSchwindungGroesser0Komma5 = value;
                OnPropertyChanged(nameof(MaxVerarbeitungsSchwindungGroesser0Komma5));
            }
        }

        /// <summary>
        /// The property name differs in spelling from its field. GetInputs and SetInputs both key
        /// on the property name, so the stored key is unaffected by the field's spelling.
        /// </summary>
        public EVerarbSchwindingOhneFuellUndVerstStoffe? VerarbeitungsSchindungOhneFuellUndVerstStoffe
        {
            get => _verarbeitungsSchwindungOhneFuellUndVerstStoffe;
            set
            {
                _verarbeitungsSchwindungOhneFuellUndVerstStoffe = value;
                OnPropertyChanged(nameof(VerarbeitungsSchindungOhneFuellUndVerstStoffe));
            }
        }
        #endregion Properties

        #region Methods

        /// <summary>
        /// Filled compounds score 1 without further input. Unfilled compounds score 1 if the
        /// E-modulus answer is true, 2 if false, and null while it is unanswered.
        /// </summary>
        public override int? BewertungDerFormstoffSteifigkeit()
        {
            if (!_formmasseMitFuellUndVerstaerkungsStoffe.HasValue)
                return null;
            if (_formmasseMitFuellUndVerstaerkungsStoffe.Value)
                return 1;
            if (!_isEModulGroesserGleich1200.HasValue)
                return null;
            return _isEModulGroesserGleich1200.Value ? 1 : 2;
        }

        /// <summary>
        /// The manufacturing-process score is fixed at 1; EntscheidungenAsStringItems likewise
        /// always reports injection molding.
        /// </summary>
        public override int? BewertungFertigungsverfahren() => 1;

        /// <summary>
        /// Gets a base score from the helper for the branch, then subtracts one if the differences
        /// answer is false. Unfilled with EinBis2Prozent gives base 2; differences false then gives
        /// 1. Filled with maximum shrinkage true gives base 1; differences false then gives 0. A
        /// filled base of 0 (maximum shrinkage false) is returned at once, so the differences
        /// answer is not needed for it and the result cannot fall to -1.
        /// </summary>
        public override int? BewertungRechenwertVerarbeitungsSchwindung()
        {
            if (!_formmasseMitFuellUndVerstaerkungsStoffe.HasValue)
                return null;

            int rechenwert;
            // The comparison with false is also false for null, but null has already been handled
            // above, so the else branch covers only the filled case.
            if (_formmasseMitFuellUndVerstaerkungsStoffe == false)
            {
                var rechenwertVerarbeitungsschwindung = BewertungRechenwertVerarbeitungsSchwindungFormmasseOhneFuellUndVerstStoffe();
                if (rechenwertVerarbeitungsschwindung == null)
                    return null;
                rechenwert = rechenwertVerarbeitungsschwindung.Value;
            }
            else
            {
                var rechenwertVerarbeitungsschwindung = BewertungRechenwertVerarbeitungsSchwindungFormmasseMitFuellUndVerstStoffe();
                // Returns null or 0 directly; only a base of 1 goes on to the differences check.
                if (rechenwertVerarbeitungsschwindung == null || rechenwertVerarbeitungsschwindung.Value == 0)
                    return rechenwertVerarbeitungsschwindung;
                rechenwert = rechenwertVerarbeitungsschwindung.Value;
            }

            // Reaching this point requires the differences answer in both branches, even though
            // the filled branch only gets here with a base of 1.
            if (!_isSchwindungsUnterschiedeGroesser10Prozent.HasValue)
                return null;
            if (_isSchwindungsUnterschiedeGroesser10Prozent == false)
                rechenwert--;

            return rechenwert;
        }

        /// <summary>
        /// Unfilled compounds always score 2. Filled compounds score 2 when maximum shrinkage is
        /// not above 0.5 %. Above 0.5 % they score 2 if the anisotropy flag is set and 3 if not,
        /// and null while the maximum-shrinkage answer is missing.
        /// </summary>
        public override int? BewertungSchwindungsunterschiede()
        {
            if (!_formmasseMitFuellUndVerstaerkungsStoffe.HasValue)
                return null;
            if (_formmasseMitFuellUndVerstaerkungsStoffe.Value == true)
            {
                if (!_maxVerarbeitungsSchwindungGroesser0Komma5.HasValue)
                    return null;
                if (_maxVerarbeitungsSchwindungGroesser0Komma5.Value)
                {
                    if (_isSchwindungsanisotropieNichtNennenswert == true)
                        return 2;
                    return 3;
                }

                return 2;
            }

            return 2;
        }

        /// <summary>
        /// Builds the list in a fixed order: group label, injection molding, fill choice, then the
        /// branch details, and finally the differences answer when set. In the filled branch, an
        /// anisotropy line appears only when maximum shrinkage is above 0.5 % and the flag is true.
        /// In the unfilled branch, the E-modulus and shrinkage-category lines are each added
        /// independently when set.
        /// </summary>
        public override List<string> EntscheidungenAsStringItems()
        {
            List<string> entscheidungenAsStringItems = new List<string>();
            entscheidungenAsStringItems.Add(Resources.FmGruppeTeilkristallTp);
            entscheidungenAsStringItems.Add(GetFertigungsverfahrenAsText(EFertigungsVerfahren.Spritzgiessen));
            if (FormmasseMitFuellUndVerstaerkungsStoffe.HasValue)
            {
                if (FormmasseMitFuellUndVerstaerkungsStoffe.Value)
                {
                    entscheidungenAsStringItems.Add(Resources.FMasseMitFuellVerstStoffen);
                    if (MaxVerarbeitungsSchwindungGroesser0Komma5.HasValue)
                    {
                        if (MaxVerarbeitungsSchwindungGroesser0Komma5.Value)
                        {
                            entscheidungenAsStringItems.Add(Resources.MaxVSchwindungGroesserGleich0Komma5Prozent);
                            if (IsSchwindungsanisotropieNichtNennenswert == true)
                                entscheidungenAsStringItems.Add(Resources.SchwindAnisotropieNichtNennenswert);
                        }
                        else
                        {
                            entscheidungenAsStringItems.Add(Resources.MaxVSchwindungKleiner0Komma5Prozent);
                        }
                    }
                }
                else
                {
                    entscheidungenAsStringItems.Add(Resources.FMasseOhneFuellVerstStoffen);
                    if (IsEModulGroesserGleich1200.HasValue)
                    {
                        if (IsEModulGroesserGleich1200.Value)
                        {
                            entscheidungenAsStringItems.Add(Resources.EModuleGroesserGleich1200);
                        }
                        else
                        {
                            entscheidungenAsStringItems.Add(Resources.EModulKleiner1200);
                        }
                    }
                    if (_verarbeitungsSchwindungOhneFuellUndVerstStoffe.HasValue)
                    {
                        // Each enum member adds its own text; any other value adds nothing.
                        switch (VerarbeitungsSchindungOhneFuellUndVerstStoffe.Value)
                        {
                            case EVerarbSchwindingOhneFuellUndVerstStoffe.Kleiner1Prozent:
                                entscheidungenAsStringItems.Add(Resources.VSchwindungKleiner1Prozent);
                                break;

                            case EVerarbSchwindingOhneFuellUndVerstStoffe.EinBis2Prozent:
                                entscheidungenAsStringItems.Add(Resources.VSchwindung1Bis2Prozent);
                                break;

                            case EVerarbSchwindingOhneFuellUndVerstStoffe.Groesser2Prozent:
                                entscheidungenAsStringItems.Add(Resources.VSchwindungGroesser2Prozent);
                                break;

                            default:
                                break;
                        }
                    }
                }
            }

            // Added outside the fill branches, so it appears whenever the answer is set, even if
            // the fill answer is still null.
            if (_isSchwindungsUnterschiedeGroesser10Prozent.HasValue)
            {
                if (_isSchwindungsUnterschiedeGroesser10Prozent.Value)
                    entscheidungenAsStringItems.Add(Resources.GeomUndVerfahrensBedUnterschiedeGroesser10);
                else
                    entscheidungenAsStringItems.Add(Resources.GeomUndVerfahrensBedUnterschiedeKleiner10);
            }

            return entscheidungenAsStringItems;
        }

        /// <summary>
        /// Writes all six fields, including the non-nullable anisotropy flag, under their property
        /// names so that SetInputs can read them back.
        /// </summary>
        public override List<KeyValuePair<string, object>> GetInputs()
        {
            List<KeyValuePair<string, object>> list = base.GetInputs();
            list.Add(new KeyValuePair<string, object>(nameof(FormmasseMitFuellUndVerstaerkungsStoffe), _formmasseMitFuellUndVerstaerkungsStoffe));
            list.Add(new KeyValuePair<string, object>(nameof(IsEModulGroesserGleich1200), _isEModulGroesserGleich1200));
            list.Add(new KeyValuePair<string, object>(nameof(IsSchwindungsanisotropieNichtNennenswert), _isSchwindungsanisotropieNichtNennenswert));
            list.Add(new KeyValuePair<string, object>(nameof(IsSchwindungsUnterschiedeGroesser10Prozent), _isSchwindungsUnterschiedeGroesser10Prozent));
            list.Add(new KeyValuePair<string, object>(nameof(MaxVerarbeitungsSchwindungGroesser0Komma5), _maxVerarbeitungsSchwindungGroesser0Komma5));
            list.Add(new KeyValuePair<string, object>(nameof(VerarbeitungsSchindungOhneFuellUndVerstStoffe), _verarbeitungsSchwindungOhneFuellUndVerstStoffe));
            return list;
        }

        /// <summary>
        /// Follows the same tree as the scores. An unanswered fill question yields only that one
        /// task. In the filled branch, the differences task is raised only once maximum shrinkage
        /// is known to be true, which matches the only filled case in which the rechenwert score
        /// reads it. In the unfilled branch, each of the three missing answers adds its own task,
        /// so up to three can be returned.
        /// </summary>
        public override List<Aufgabe> OffeneAufgaben()
        {
            var aufgabenList = new List<Aufgabe>();
            if (!_formmasseMitFuellUndVerstaerkungsStoffe.HasValue)
                aufgabenList.Add(new Aufgabe { Kurzbeschreibung = "FormmasseMitOderOhneFüllVerstärkungsstoffe", Beschreibung = "DescFormmasseMitOderOhneFüllVerstärkungsstoffe" });
            else
            {
                if (_formmasseMitFuellUndVerstaerkungsStoffe.Value == true)
                {
                    if (!_maxVerarbeitungsSchwindungGroesser0Komma5.HasValue)
                        aufgabenList.Add(new Aufgabe { Kurzbeschreibung = "MaxVerarbSchwKleinerOderGrößer0Komma5", Beschreibung = "DescMaxVerarbSchwKleinerOderGrößer0Komma5" });
                    else if (_maxVerarbeitungsSchwindungGroesser0Komma5.Value && !_isSchwindungsUnterschiedeGroesser10Prozent.HasValue)
                        aufgabenList.Add(new Aufgabe { Kurzbeschreibung = "Angaben_Schwindungsunterschieden_machen", Beschreibung = "AbweichungKleinerOderGrößer10" });
                    return aufgabenList;
                }
                else
                {
                    if (!_isEModulGroesserGleich1200.HasValue)
                        aufgabenList.Add(new Aufgabe { Kurzbeschreibung = "EModulGrößerOderKleiner1200", Beschreibung = "DescEModulGrößerOderKleiner1200" });

                    if (!_verarbeitungsSchwindungOhneFuellUndVerstStoffe.HasValue)
                        aufgabenList.Add(new Aufgabe { Kurzbeschreibung = "VerarbeitungsSchwindung", Beschreibung = "VerarbeitungsschwindungAngaben" });

                    if (!_isSchwindungsUnterschiedeGroesser10Prozent.HasValue)
                        aufgabenList.Add(new Aufgabe { Kurzbeschreibung = "Angaben_Schwindungsunterschieden_machen", Beschreibung = "AbweichungKleinerOderGrößer10" });
                }
            }

            return aufgabenList;
        }

        /// <summary>
        /// The anisotropy flag is reset to false rather than null because its type is non-nullable.
        /// The other five answers become unanswered again.
        /// </summary>
        public override void ResetForNewProject()
        {
            base.ResetForNewProject();
            FormmasseMitFuellUndVerstaerkungsStoffe = null;
            IsEModulGroesserGleich1200 = null;
            IsSchwindungsanisotropieNichtNennenswert = false;
            IsSchwindungsUnterschiedeGroesser10Prozent = null;
            MaxVerarbeitungsSchwindungGroesser0Komma5 = null;
            VerarbeitungsSchindungOhneFuellUndVerstStoffe = null;
        }

        /// <summary>
        /// Reads the anisotropy flag as a non-nullable bool and the others as nullable types,
        /// matching the field types written by GetInputs.
        /// </summary>
        public override void SetInputs(List<KeyValuePair<string, object>> inputs)
        {
            base.SetInputs(inputs);
            FormmasseMitFuellUndVerstaerkungsStoffe = ExtractInputsData<bool?>(inputs, nameof(FormmasseMitFuellUndVerstaerkungsStoffe));
            IsEModulGroesserGleich1200 = ExtractInputsData<bool?>(inputs, nameof(IsEModulGroesserGleich1200));
            IsSchwindungsanisotropieNichtNennenswert = ExtractInputsData<bool>(inputs, nameof(IsSchwindungsanisotropieNichtNennenswert));
            IsSchwindungsUnterschiedeGroesser10Prozent = ExtractInputsData<bool?>(inputs, nameof(IsSchwindungsUnterschiedeGroesser10Prozent));
            MaxVerarbeitungsSchwindungGroesser0Komma5 = ExtractInputsData<bool?>(inputs, nameof(MaxVerarbeitungsSchwindungGroesser0Komma5));
            VerarbeitungsSchindungOhneFuellUndVerstStoffe = ExtractInputsData<EVerarbSchwindingOhneFuellUndVerstStoffe?>(inputs, nameof(VerarbeitungsSchindungOhneFuellUndVerstStoffe));
        }

        /// <summary>
        /// Filled branch base score: 1 if maximum shrinkage is above 0.5 %, 0 if not, and null
        /// while unanswered.
        /// </summary>
        private int? BewertungRechenwertVerarbeitungsSchwindungFormmasseMitFuellUndVerstStoffe()
        {
            if (!_maxVerarbeitungsSchwindungGroesser0Komma5.HasValue)
                return null;
            if (_maxVerarbeitungsSchwindungGroesser0Komma5.Value)
                return 1;
            return 0;
        }

        /// <summary>
        /// Unfilled branch base score from the category: Kleiner1Prozent 1, EinBis2Prozent 2,
        /// Groesser2Prozent 3. It returns null if either the E-modulus answer or the category is
        /// missing, or if the category is any other enum value.
        /// </summary>
        private int? BewertungRechenwertVerarbeitungsSchwindungFormmasseOhneFuellUndVerstStoffe()
        {
            if (!_isEModulGroesserGleich1200.HasValue || !_verarbeitungsSchwindungOhneFuellUndVerstStoffe.HasValue)
                return null;
            switch (_verarbeitungsSchwindungOhneFuellUndVerstStoffe.Value)
            {
                case EVerarbSchwindingOhneFuellUndVerstStoffe.Kleiner1Prozent:
                    return 1;
                case EVerarbSchwindingOhneFuellUndVerstStoffe.EinBis2Prozent:
                    return 2;
                case EVerarbSchwindingOhneFuellUndVerstStoffe.Groesser2Prozent:
                    return 3;
                default:
                    return null;
            }
        }

        #endregion Methods
    }
}
