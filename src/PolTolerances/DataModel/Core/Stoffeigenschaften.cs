/*
 * Material property definition, identified only by its Key string.
 */
namespace PolTolerances.DataModel.Core
{
    public class Stoffeigenschaften
    {
        public string Key { get; set; }
    }
}
