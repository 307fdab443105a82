/*
 * Task description with a short and a long text.
 */
namespace PolTolerances.Domain
{
    public class Aufgabe
    {
        public string Kurzbeschreibung { get; set; }

        public string Beschreibung { get; set; }
    }
}
