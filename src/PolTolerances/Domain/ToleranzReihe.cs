/*
 * Holds a tolerance series type and turns a type into fixed German display text. The strings are
 * literals, not Resources entries, and an unlisted value yields null.
 */
using PolTolerances.Definitions;

namespace PolTolerances.Domain
{
    public class ToleranzReihe
    {
         private ETypeOfToleranzreihe _typ;

        public ETypeOfToleranzreihe Typ
        {
            get => _typ;
            set => _typ = value;
        }

        public static string GetTypeAsReadableText(ETypeOfToleranzreihe typ)
        {
            switch (typ)
            {
                case ETypeOfToleranzreihe.Genaufertigung:
                    return "Genaufertigung";
                case ETypeOfToleranzreihe.Normalfertigung:
                    return "Normalfertigung";
                case ETypeOfToleranzreihe.Präzisionsfertigung:
                    return "Präzisionsfertigung";
                // The underscore in the member name becomes a hyphen in the text.
                case ETypeOfToleranzreihe.Präzisions_Sonderfertigung:
                    return "Präzisions-Sonderfertigung";
            }

            return null;
        }

    }
}
