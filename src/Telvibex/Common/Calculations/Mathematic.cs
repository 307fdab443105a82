using System;

namespace Telvibex.Common.Calculations
{
    public abstract class Mathematic
    {
        public static int? Round(int? value, int i)
        {
            if (!value.HasValue) return null;

            int factor = i;
            double multiplier = 1.0;

            int? reference = (int?)(multiplier * value);
            int? roundedNumber = (int?)Math.Round((double)reference / (double)factor, MidpointRounding.AwayFromZero);
            var result = roundedNumber * i;

            return result;
        }

        public static double? Round(double? value, int i)
        {
            return value.HasValue ? Math.Round(value.Value, i) : (double?)null;
        }

        public static long? Round(long? value, int i)
        {
            if (!value.HasValue) return null;

            int factor = i;
            double multiplier = 1.0;

            double? reference = multiplier * value;
            long? roundedNumber = (long?)Math.Round((double)reference / (double)factor, MidpointRounding.AwayFromZero);
            var result = roundedNumber * i;

            return result;
        }
    }
}
