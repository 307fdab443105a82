/*
 * Defines the common base for molding-compound groups, the material-specific sets of inputs that
 * MethodeZuordnungsHilfen holds and asks for scores. CreateInstance turns an EFormmasseGruppe
 * value, imported from MethodeZuordnungsHilfen through using static, into the matching concrete
 * group. The virtual scoring hooks, EntscheidungenAsStringItems, GetInputs and SetInputs carry the
 * per-group behaviour. The base versions return null, an empty list, or do nothing.
 */
using GallaVex.Language.Properties;
using System.Collections.Generic;
using static PolTolerances.Domain.MethodePunktbewertung;
using static PolTolerances.Domain.MethodeZuordnungsHilfen;

namespace PolTolerances.Domain
{
    /// <summary>
    /// Oberklasse von allen Formmassengruppen
    /// </summary>
    public abstract class FormmasseGruppe : DomainModelBase
    {
        #region Definition
        public enum ESchwindungsAnisotropieBereich
        {
            OhneKleiner0Komma5Prozent = 0,
            OhneGroesser0Komma5ProzentMax10Prozent,
            OhneGroesser0Komma5ProzentGroesser10Prozent,
            MitKleiner0Komma5Prozent,
            MitGroesserGleich0Komma5Prozent
        }

        /// <summary>
        /// Undef is 0, so a field of this type that is never assigned reads as Undef.
        /// </summary>
        public enum ESchwindungsAnisotropieGruppe
        {
            Undef = 0,
            Mit,
            Ohne            
        }

        public enum EHaerte
        {
            ShoreDGroesser35 = 0,
            ShoreA50Bis90,
            ShoreAKleiner50
        }

        /// <summary>
        /// Undef is 0, so an unassigned value reads as Undef instead of a shrinkage band.
        /// </summary>
        public enum EVerarbSchwindingOhneFuellUndVerstStoffe
        {
            Undef = 0,
            Kleiner1Prozent,
            EinBis2Prozent,
            Groesser2Prozent
        }

        public enum EDuroplasteSchwindungUnterschiede
        {
            Ca10Prozent,
            Ca20Prozent,
            GroesserGleich30Prozent
        }

        #endregion

        /// <summary>
        /// Assigned directly rather than through SetField, which the method classes use for their
        /// properties.
        /// </summary>
        private EFormmasseGruppe _typeOfFormmasseGruppe;
        public EFormmasseGruppe TypeOfFormmasseGruppe
        {
            get => _typeOfFormmasseGruppe;
            set => _typeOfFormmasseGruppe = value;
        }

        /// <summary>
        /// Undef and any value without a case return null, so callers must handle a missing group.
        /// Each call builds a fresh object, so values entered on an earlier instance are not
        /// carried over.
        /// </summary>
        public static FormmasseGruppe CreateInstance(EFormmasseGruppe formMasseGruppe)
        {
            switch (formMasseGruppe)
            {
                case EFormmasseGruppe.AmorpheThermoplaste: return new FmGruppeAmorpheThermoplaste();
                case EFormmasseGruppe.TeilkristallineThermoplaste: return new FmGruppeTeilkristThermoplaste();
                case EFormmasseGruppe.WeichelastischeTpUndTpe: return new FmGruppeWeichelastischeTpUndTpe();
                case EFormmasseGruppe.LCP: return new FmGruppeLCP();
                case EFormmasseGruppe.GMT: return new FmGruppeGMT();
                case EFormmasseGruppe.Duroplaste: return new FmGruppeDuroplaste();
                default: return null;
            }
        }

        public virtual List<Aufgabe> OffeneAufgaben()
        {
            return null;
        }

        public virtual int? BewertungRechenwertVerarbeitungsSchwindung()
        {
            return null;
        }

        public virtual int? BewertungFertigungsverfahren()
        {
            return null;
        }

        public virtual int? BewertungDerFormstoffSteifigkeit()
        {
            return null;
        }

        public virtual int? BewertungSchwindungsunterschiede()
        {
            return null;
        }

        /// <summary>
        /// The base returns null; MethodeZuordnungsHilfen appends these items to its decision list,
        /// so groups supply them.
        /// </summary>
        public virtual List<string> EntscheidungenAsStringItems()
        {
            return null;
        }

        public virtual void ResetForNewProject() { }

        /// <summary>
        /// MethodeZuordnungsHilfen.AllInputsValid checks that every Value here is non-null. With
        /// this empty default that check is true, because All over an empty list is true.
        /// </summary>
        public virtual List<KeyValuePair<string, object>> GetInputs()
        {
            return new List<KeyValuePair<string, object>>();
        }

        public virtual void SetInputs(List<KeyValuePair<string, object>> inputs)
        {
        }
    }
}
