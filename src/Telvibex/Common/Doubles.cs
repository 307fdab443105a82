/*
 * Compares nullable doubles within an absolute tolerance.
 */
using System;

namespace Telvibex.Common
{
    public abstract class Doubles
    {
        public static bool AreDoublesEqual(double? a, double? b, double tolerance)
        {
            // Two nulls count as equal and one null as unequal. For example, 0.3 and 0.30005
            // differ by 0.00005, so they are equal at a tolerance of 0.0001.
            if (!a.HasValue && !b.HasValue) return true;
            if (!a.HasValue || !b.HasValue) return false;

            return Math.Abs(a.Value - b.Value) <= tolerance;
        }
    }
}
