/*
 * One tolerance table entry: integer codes, an optional value, its group and its range.
 */
namespace PolTolerances.DataModel.Core
{
    public class Toleranzen
    {
        /// <summary>
        /// Holds an ETypeOfNorm cast to int; the data service filters on this field.
        /// </summary>
        public int Norm { get; set; }

        public int ToleranceContext { get; set; }

        public int MaszKontext { get; set; }

        public double? Wert { get; set; }

        public ToleranzGruppen ToleranzGruppen { get; set; }

        public Maszbereiche Maszbereiche { get; set; }
    }
}
