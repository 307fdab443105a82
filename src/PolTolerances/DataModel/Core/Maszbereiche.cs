/*
 * Dimension-range record identified only by its Designation text.
 */
namespace PolTolerances.DataModel.Core
{
    public class Maszbereiche
    {
        public string Designation { get; set; }
    }
}
