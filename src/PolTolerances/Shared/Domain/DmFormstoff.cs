using PolTolerances.DataModel.Core;

namespace PolTolerances.Shared.Domain
{
    public abstract class DmFormstoff
    {
        /// <summary>
        /// Kurzzeichen des Formstoffs mit seiner Bezeichnung in der Sprache in Klammern, z. B. "PF (Phenol-Formaldehyd)".
        /// </summary>
        public static string GetKurzzeichenKomplett(FormStoffe formStoff, string language)
        {
            if (formStoff == null) return null;

            // language must not be null. Any language not starting with "de" gets the English
            // name.
            var bezeichnung = language.StartsWith("de") ? formStoff.Bezeichnung : formStoff.BezeichnungEn;
            // If there is no name in that language, only the short code is returned, without
            // brackets.
            if (string.IsNullOrEmpty(bezeichnung)) return formStoff.Kurzzeichen;

            return formStoff.Kurzzeichen + " (" + bezeichnung + ")";
        }
    }
}
