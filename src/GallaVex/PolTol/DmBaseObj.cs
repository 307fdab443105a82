/*
 * Base class for domain objects. On top of the change notification inherited from DomainModelBase,
 * it adds one formatter that turns a centre dimension and a deviation into display text.
 */
using GallaVex.Language.Properties;
using PolTolerances.Definitions;
using PolTolerances.Domain;

namespace GallaVex.PolTol
{
    public abstract class DmBaseObj : DomainModelBase
    {
        /// <summary>
        /// Liefert die Angabe eines tolerierten Maßes als Text: "Mittenmaß ± Abmaß", fett als **…**, auf Wunsch mit dem Maßbezugssystem.
        /// </summary>
        protected string GetToleranzMaßAngabe(ETypeOfMasz? typeOfMaß, double? mittenmaß, double? abmaß, ETypeOfMaszbezugsSystem bezugsSystem, bool bold, bool mitMaßbezugsSystem)
        {
            // If either value is missing, the result is an empty string rather than a partial
            // text.
            if (mittenmaß == null || abmaß == null) return string.Empty;

            // Uses three decimals in the current culture: 30 and 0.1 become "30,000 ± 0,100" under
            // de-DE.
            var text = string.Format("{0:F3} ± {1:F3}", mittenmaß, abmaß);
            if (bold) text = "**" + text + "**";

            if (mitMaßbezugsSystem)
            {
                // Only ABF and AWB get a suffix; Werkzeug and every other reference system add
                // nothing.
                if (bezugsSystem == ETypeOfMaszbezugsSystem.Abf) text += " " + Resources.ABF;
                else if (bezugsSystem == ETypeOfMaszbezugsSystem.Awb) text += " " + Resources.AWB;
            }

            return text;
        }
    }
}
