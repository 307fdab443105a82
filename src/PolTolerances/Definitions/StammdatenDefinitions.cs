/*
 * Enumerations that name master-data keys and value attributes.
 */
namespace PolTolerances.Definitions
{
    public enum EKeyStammdaten
    {
        Klimadaten
    }

    public enum EValueAttributeStammdaten
    {
        ColorTable
    }
}
