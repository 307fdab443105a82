using System.Globalization;

namespace PolTolerances.Domain
{
    public abstract class DmToleranz
    {
        /// <summary>
        /// Prüft, ob das Nennmaß im Nennmaßbereich "von-bis" (mm) der Stammdaten liegt: von &lt; Nennmaß &lt;= bis, der erste Bereich ab 0.
        /// </summary>
        /// <returns>null, wenn kein Nennmaß angegeben ist oder der Bereich nicht gelesen werden kann.</returns>
        public static bool? IstDasMaßImBereich(string designation, double? nennmaß)
        {
            // A missing value or designation gives null, not false.
            if (nennmaß == null || designation == null) return null;

            var grenzen = designation.Split('-');
            // Designations with a negative bound or an extra dash do not split into two parts and
            // give null.
            if (grenzen.Length != 2 ||
                !double.TryParse(grenzen[0], NumberStyles.Float, CultureInfo.InvariantCulture, out var von) ||
                !double.TryParse(grenzen[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var bis))
                return null;

            // Only a range that starts at 0 includes its lower bound. With "0-3", 0 and 3 are
            // inside. With "3-6", 3 is outside and 3.01 is inside.
            if (von == 0)
                return nennmaß >= 0 && nennmaß <= bis;

            return nennmaß > von && nennmaß <= bis;
        }
    }
}
