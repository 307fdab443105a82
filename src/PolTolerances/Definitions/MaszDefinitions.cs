/*
 * Enumerations for transformation kinds, dimension types and dimension reference systems.
 */
namespace PolTolerances.Definitions
{
    public enum ETypeOfTransformation
    {
        Unknown,
        Injection,
        Compression,
        Transfer,
        SpritzteilBezugenAufSpritzwerkzeugElement,
        SpritzwerkzeugElementBezugenAufSpritzteil,
        NotDefiniert,
        Wellensystem,
        MaßsystemWelleUndBohrung,
        Bohrungssystem
    }

    public enum ETypeOfMasz
    {
        Länge
    }

    public enum ETypeOfMaszbezugsSystem
    {
        NotDefiniert = 0,
        /// <summary>
        /// Alias names share their values: Unspezifiziert equals NotDefiniert, Gt10Abf equals Abf
        /// and Gt20Awb equals Awb. Comparisons and switches therefore treat each pair as the same
        /// value.
        /// </summary>
        Unspezifiziert = NotDefiniert,
        Werkzeug = 1,
        Schwindungsbezugsmass = 2,
        Abf = 3,
        Gt10Abf = Abf,
        Awb = 4,
        Gt20Awb = Awb
    }
}
