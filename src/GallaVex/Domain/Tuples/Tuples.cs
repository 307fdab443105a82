/*
 * Plain data holders that pair nullable centre dimensions with their deviations. One holds a
 * single toleranced dimension with its reference system, and the other holds the bore and shaft
 * values of a fit.
 */
using PolTolerances.Definitions;

namespace GallaVex.Domain.Tuples
{
    public class ToleranzmaßInfo
    {
        public double? Mittenmaß { get; set; }

        public double? Abmaß { get; set; }

        public ETypeOfMaszbezugsSystem TypeOfMaßbezugsSystem { get; set; }
    }

    public class PassungInfo
    {
        public bool IsSpielPassung { get; set; }

        public double? Bohrung_Mittenmaß { get; set; }

        public double? Bohrung_Abmaß { get; set; }

        public double? Welle_Mittenmaß { get; set; }

        public double? Welle_Abmaß { get; set; }
    }
}
