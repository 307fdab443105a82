/*
 * Processing property, linked only to its manufacturing process.
 */
namespace PolTolerances.DataModel.Core
{
    public class VerarbeitungsEigenschaften
    {
        public Fertigungsverfahren Fertigungsverfahren { get; set; }
    }
}
