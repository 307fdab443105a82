using System;

namespace Telvibex.Common.Logics
{
    public abstract class Deformationskennwerte
    {
        /// <summary>
        /// E0-Modul (N/mm²) aus der Shore-Härte nach Kunz/Studer: log10(E0) = 0,0235 * S_A - 0,6403.
        /// Eine Shore-D-Härte wird zuvor als S_A = S_D + 50 genommen.
        /// </summary>
        public static double? CalcE0ModulByShorehärte(bool isDShoreHärte, int? shoreHärte)
        {
            if (shoreHärte == null) return null;

            double shoreA = isDShoreHärte ? shoreHärte.Value + 50 : shoreHärte.Value;

            // Shore A 70 gives 10^(1.645 - 0.6403) ≈ 10.1 N/mm². Shore D 40 becomes A 90 and gives
            // 10^1.4747 ≈ 29.8 N/mm².
            return Math.Pow(10, 0.0235 * shoreA - 0.6403);
        }
    }
}
