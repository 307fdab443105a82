using System;
using System.Collections.Generic;
using System.Linq;

namespace Telvibex.Common.Calculations
{
    public static class ValuesTrendHelper
    {
        public enum ETrendDirection
        {
            Steigend,  // Aufwärtstrend
            Fallend,   // Abwärtstrend
            Neutral    // Neutral
        }

        /// <summary>
        /// Bestimmt den Trend einer Liste von Werten (z. B. Temperaturen, Druck, etc.)
        /// </summary>
        /// <param name="values">Geordnete Liste der Messwerte</param>
        /// <param name="tolerance">Schwelle für "neutral" (optional)</param>
        /// <returns>ETrendDirection: Steigend, Fallend, Neutral</returns>
        public static ETrendDirection GetTrend(IList<double> values, double tolerance = 0.0001)
        {
            if (values == null || values.Count < 2)
                throw new ArgumentException("Mindestens 2 Werte erforderlich.");

            int n = values.Count;
            // Mean of the indices 0..n-1, e.g. n=4 gives 1.5; x is the sample position, not time.
            double xMean = (n - 1) / 2.0;
            double yMean = values.Average();

            double numerator = 0;
            double denominator = 0;

            for (int i = 0; i < n; i++)
            {
                double x = i - xMean;
                double y = values[i] - yMean;
                numerator += x * y;
                denominator += x * x;
            }

            // Least-squares slope per sample step; the denominator is positive because n is at
            // least 2.
            double slope = numerator / denominator;

            // Tolerance bounds the slope per step, so values 1, 2, 3 give slope 1 and Steigend.
            if (slope > tolerance)
                return ETrendDirection.Steigend;
            else if (slope < -tolerance)
                return ETrendDirection.Fallend;
            else
                return ETrendDirection.Neutral;
        }
    }
}
