/*
 * Rounds nullable numbers, returning null for null: the int and long overloads snap a value to the
 * nearest multiple of factor, with halves rounded away from zero, and the double overload rounds
 * to a given number of decimals.
 */
using System;

namespace Telvibex.Common.Calculations
{
    public abstract class Mathematic
    {
        public static int? Round(int? value, int factor)
        {
            if (!value.HasValue) return null;

            // Example: 25 with factor 10 gives 2.5, which rounds to 3, then 30.
            int? roundedNumber = (int?)Math.Round((double)value / factor, MidpointRounding.AwayFromZero);

            return roundedNumber * factor;
        }

        public static double? Round(double? value, int decimals)
        {
            return value.HasValue ? Math.Round(value.Value, decimals) : (double?)null;
        }

        public static long? Round(long? value, int factor)
        {
            if (!value.HasValue) return null;

            long? roundedNumber = (long?)Math.Round((double)value / factor, MidpointRounding.AwayFromZero);

            return roundedNumber * factor;
        }
    }
}
