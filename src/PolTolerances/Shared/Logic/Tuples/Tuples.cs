/*
 * Holds the four optional enum choices scored by the point-rating overload of
 * DinIso20457.GetToleranzGruppe.
 */
using PolTolerances.Domain;

namespace PolTolerances.Shared.Logic.Tuples
{
    public class ParamsPunktbewertung
    {
        /// <summary>
        /// Rotationsformen here makes the scoring return 9 whatever the other three properties
        /// hold.
        /// </summary>
        public ZuordnungsMethode.EFertigungsVerfahren? TypeOfFertigungsverfahren { get; set; }

        public MethodePunktbewertung.EFormstoffSteifigkeit? TypeOfFormstoffSteifigkeit { get; set; }

        public MethodePunktbewertung.ESchwindungsUnterschiede? TypeOfSchwindungsUnterschiede { get; set; }

        public MethodePunktbewertung.EVerarbeitungsSchwindung? TypeOfVerarbeitungsSchwindung { get; set; }
    }
}
