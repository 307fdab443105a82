/*
 * Tolerance-group record, identified only by its Designation text.
 */
namespace PolTolerances.DataModel.Core
{
    public class ToleranzGruppen
    {
        public string Designation { get; set; }
    }
}
