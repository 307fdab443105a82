/*
 * Provides the assignment-aid method, which does no scoring of its own but forwards every score to
 * the FormmasseGruppe it holds. It also defines EFormmasseGruppe, which
 * FormmasseGruppe.CreateInstance maps to concrete groups. Without a group, every score and the
 * total are null and AllInputsValid is false.
 */
using System.Collections.Generic;
using System.Linq;

namespace PolTolerances.Domain
{
    public class MethodeZuordnungsHilfen : ZuordnungsMethode
    {
        #region Definition

        /// <summary>
        /// Undef is 0 and has no case in CreateInstance, which returns null for it.
        /// </summary>
        public enum EFormmasseGruppe
        {
            Undef = 0,
            AmorpheThermoplaste,
            TeilkristallineThermoplaste,
            WeichelastischeTpUndTpe,
            LCP,
            GMT,
            Duroplaste
        }

        #endregion

        #region Felder

        private FormmasseGruppe _formMasseGruppe;

        #endregion

        #region Eigenschaften

        public FormmasseGruppe FormMasseGruppe
        {
            get => _formMasseGruppe;
            set => SetField(ref _formMasseGruppe, value);
        }

        #endregion

        #region methods
        
        /// <summary>
        /// The group's own decision items follow the base items. No group means only the base list.
        /// </summary>
        public override List<string> GetListeDerEntscheidungen()
        {
            var result = base.GetListeDerEntscheidungen();
            if (_formMasseGruppe != null)
            {
                result.AddRange(_formMasseGruppe.EntscheidungenAsStringItems());
            }
            return result;
        }

        public override int? BewertungFertigungsverfahren()
        {
            return _formMasseGruppe?.BewertungFertigungsverfahren();
        }

        public override int? BewertungRechenwertVerarbeitungsSchwindung()
        {
            return _formMasseGruppe?.BewertungRechenwertVerarbeitungsSchwindung();
        }

        public override int? BewertungDerFormstoffSteifigkeit()
        {
            return _formMasseGruppe?.BewertungDerFormstoffSteifigkeit();
        }

        public override int? BewertungSchwindungsunterschiede()
        {
            return _formMasseGruppe?.BewertungSchwindungsunterschiede();
        }

        /// <summary>
        /// The total is the plain sum of the four group scores, with no cap at 9 unlike
        /// MethodePunktbewertung. If any one score is null, the total is null, while the non-null
        /// parts stay in their out values.
        /// </summary>
        public override int? GetGesamPunktzahlUndEinzelPunktzahlen(out int? p1, out int? p2, out int? p3, out int? p4)
        {
            try
            {
                p4 = p3 = p2 = p1 = null;
                if (_formMasseGruppe == null)
                {
                    return null;
                }

                p1 = _formMasseGruppe.BewertungFertigungsverfahren();
                p2 = _formMasseGruppe.BewertungDerFormstoffSteifigkeit();
                p3 = _formMasseGruppe.BewertungRechenwertVerarbeitungsSchwindung();
                p4 = _formMasseGruppe.BewertungSchwindungsunterschiede();

                if (p1 == null || p2 == null || p3 == null || p4 == null)
                {
                    return null;
                }
                return p1 + p2 + p3 + p4;
            }
            catch
            {
                p4 = p3 = p2 = p1 = null;
                return null;
            }
        }

        /// <summary>
        /// False when no group is set or GetInputs returns null. A group with an empty input list
        /// counts as valid, since All over no items is true.
        /// </summary>
        public override bool AllInputsValid()
        {
            return _formMasseGruppe?.GetInputs()?.All(m => m.Value != null) ?? false;
        }

        #endregion
    }
}
