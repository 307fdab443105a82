/*
 * Converts a nullable pressure from N/m² to N/mm² by dividing by one million; null stays null.
 */
namespace Telvibex.Common.Calculations
{
    public abstract class PressureUnits
    {
        public static double? NproM2_To_NproMM2(double? pressureNproM2)
        {
            var factor = 1000000.0;
            return pressureNproM2 / factor;
        }
    }
}
