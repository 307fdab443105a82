/*
 * One material property with its value range, both bounds stored as text.
 */
namespace PolTolerances.DataModel.Core
{
    public class StoffEigenschaftswerte
    {
        public Stoffeigenschaften Stoffeigenschaften { get; set; }

        public string WertVon { get; set; }

        public string WertBis { get; set; }
    }
}
