/*
 * Value range of one processing property, with both bounds stored as text.
 */
namespace PolTolerances.DataModel.Core
{
    public class VerarbeitungsEigenschaftsWerte
    {
        public string WertVon { get; set; }

        public string WertBis { get; set; }

        public VerarbeitungsEigenschaften VerarbeitungsEigenschaften { get; set; }
    }
}
