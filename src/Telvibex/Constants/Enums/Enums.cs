/*
 * Polymer-structure kinds and dimension kinds used as inputs to calculations.
 */
namespace Telvibex.Constants.Enums
{
    public enum EPolymerStruktur
    {
        amorph,
        halbkristallin,
        elastisch
    }

    public enum ETypeOfMaße
    {
        FunktionsMaß,
        WanddickenMaß
    }
}
