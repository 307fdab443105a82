/*
 * Climate record from the master data, holding only a name.
 */
namespace PolTolerances.DataModel.Core
{
    public class Klimadaten
    {
        public string Bezeichnung { get; set; }
    }
}
