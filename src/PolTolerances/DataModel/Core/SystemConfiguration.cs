/*
 * Configuration entry, looked up by matching Key and ValueAttribute together.
 */
namespace PolTolerances.DataModel.Core
{
    public class SystemConfiguration
    {
        public string Key { get; set; }

        public string ValueAttribute { get; set; }

        public string Value { get; set; }
    }
}
