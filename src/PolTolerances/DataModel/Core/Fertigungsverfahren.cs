/*
 * Names one manufacturing process, in Bezeichnung and BezeichnungEn.
 */
namespace PolTolerances.DataModel.Core
{
    public class Fertigungsverfahren
    {
        public string Bezeichnung { get; set; }

        public string BezeichnungEn { get; set; }
    }
}
