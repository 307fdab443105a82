namespace PolTolerances.Definitions
{
    /// <summary>
    /// Der Wert ist die Anzahl der Toleranzgruppen, um die feiner als das Ergebnis der Punktbewertung gefertigt wird.
    /// </summary>
    public enum ETypeOfToleranzreihe
    {
        Normalfertigung = 0,
        Genaufertigung = 1,
        Präzisionsfertigung = 2,
        Präzisions_Sonderfertigung = 3
    }

    public enum ETypeOfToleranzNorm
    {
        Din7168,
        Iso20457
    }

    /// <summary>
    /// These values are compared as ints with Toleranzen.Norm from the master data, so they must
    /// not be renumbered.
    /// </summary>
    public enum ETypeOfNorm
    {
        Din16742,
        Iso20457
    }

    public enum ETypeOfToleranzkontext
    {
        Formmaß
    }

    public enum ETypeOfMaszKontext
    {
        WerkzeuggebundeneMaße,
        ToleranzbeeinflussendeMaße
    }
}
