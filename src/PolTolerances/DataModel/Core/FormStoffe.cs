/*
 * Master-data record for a moulding material: short code, two names, and its property values.
 */
using System.Collections.Generic;

namespace PolTolerances.DataModel.Core
{
    public class FormStoffe
    {
        public string Kurzzeichen { get; set; }

        public string Bezeichnung { get; set; }

        public string BezeichnungEn { get; set; }

        /// <summary>
        /// Starts as an empty list, so it is not null unless something assigns null.
        /// </summary>
        public List<StoffEigenschaftswerte> StoffEigenschaftswerte { get; set; } = new List<StoffEigenschaftswerte>();
    }
}
