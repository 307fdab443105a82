/*
 * Converts a centre dimension and deviation between the Abf and Awb states. It applies a
 * percentage shift to the centre and combines a percentage scatter with the tolerance by root sum
 * of squares. Each public entry point takes the shift and scatter percentages directly, or derives
 * them from a list of MaßÄnderung entries through CalcMaszverschiebungUndMaszStreuung. It then
 * calls Calc_Awb_MittenMaßUndToleranz for Abf to Awb or Calc_Abf_MittenMaßUndToleranz for Awb to
 * Abf, and the two core routines invert each other. No state is shared; results leave through out
 * parameters and stay null when an input is missing.
 */
using GallaVex.DataModel;
using GallaVex.Language.Properties;
using System;
using System.Collections.Generic;
using System.Linq;

namespace GallaVex.Calculations {


    public abstract class AwbAbfCalculations {

        /// <summary>
        /// With a null or empty change list the Abf values pass through unchanged; otherwise shift
        /// and scatter are first aggregated from the list. failedInfo is always returned as null
        /// here.
        /// </summary>
        public static void Awb_Calculation(List<MaßÄnderung> maszVerschiebungen, double? abfMittenMasz, double? abfAbmasz, out double? awbMittenmaß, out double? awbAbmaß, out string failedInfo) {
            awbAbmaß = awbMittenmaß = null;
            failedInfo = null;

            if (abfMittenMasz.HasValue == false || abfAbmasz.HasValue == false) return;

            if (maszVerschiebungen == null || !maszVerschiebungen.Any()) {
                awbMittenmaß = abfMittenMasz;
                awbAbmaß = abfAbmasz;
                return;
            }

            CalcMaszverschiebungUndMaszStreuung(maszVerschiebungen, out double? maßVerschiebungProzent, out double? maßStreuungProzent);

            if (maßVerschiebungProzent.HasValue == false || maßStreuungProzent.HasValue == false) return;
            Calc_Awb_MittenMaßUndToleranz(abfMittenMasz.Value, abfAbmasz.Value, maßVerschiebungProzent, maßStreuungProzent, out awbMittenmaß, out double? awbFunktToleranz);
            // The core routine yields the full tolerance width, so halving gives the symmetric
            // deviation.
            awbAbmaß = awbFunktToleranz / 2.0;
        }
        public static void Awb_Calculation(double? maßVerschiebungProzent, double? maßStreuungProzent, double? abfMittenMasz, double? abfAbmasz, out double? awbMittenmaß, out double? awbAbmaß, out string failedInfo) {

            awbAbmaß = awbMittenmaß = null;
            failedInfo = null;

            if (abfMittenMasz.HasValue == false || abfAbmasz.HasValue == false) return;
            if (maßVerschiebungProzent.HasValue == false || maßStreuungProzent.HasValue == false) return;

            Calc_Awb_MittenMaßUndToleranz(abfMittenMasz.Value, abfAbmasz.Value, maßVerschiebungProzent, maßStreuungProzent, out awbMittenmaß, out double? awbFunktToleranz);
            awbAbmaß = awbFunktToleranz / 2.0;
        }

        /// <summary>
        /// Returns false when an input is missing or when the scatter alone exceeds the Awb
        /// tolerance. In that failure case abfMittenmaß is set, abfAbmaß stays null, and failedInfo
        /// and mindestAbfFunktionsAbmaß describe the shortfall.
        /// </summary>
        public static bool Abf_Calculation(double? maßÄnderungProzent, double? maßStreuungProzent, double? awbMittenMaß, double? awbAbmaß, out double? abfMittenmaß, out double? abfAbmaß, out string failedInfo, out double? mindestAbfFunktionsAbmaß) {
            abfAbmaß = abfMittenmaß = null;
            failedInfo = null;
            mindestAbfFunktionsAbmaß = null;

            if (awbMittenMaß.HasValue == false || awbAbmaß.HasValue == false) return false;
            if (maßÄnderungProzent.HasValue == false || maßStreuungProzent.HasValue == false) return false;

            Calc_Abf_MittenMaßUndToleranz(awbMittenMaß, awbAbmaß, maßÄnderungProzent, maßStreuungProzent, out abfMittenmaß, out double? abfFuToleranz, out failedInfo, out mindestAbfFunktionsAbmaß);
            if (!string.IsNullOrWhiteSpace(failedInfo)) return false;
            abfAbmaß = abfFuToleranz / 2.0;
            return true;
        }



        /// <summary>
        /// A null or empty list gives zero shift and scatter, so the Awb values come back unchanged
        /// together with true.
        /// </summary>
        public static bool Abf_Calculation(List<MaßÄnderung> maßÄnderungen, double? awbMittenMaß, double? awbAbmaß, out double? abfMittenmaß, out double? abfAbmaß, out string failedInfo, out double? mindestAbfFunktionsAbmaß) {
            abfAbmaß = abfMittenmaß = null;
            failedInfo = null;
            mindestAbfFunktionsAbmaß = null;

            if (awbMittenMaß.HasValue == false || awbAbmaß.HasValue == false) return false;

            CalcMaszverschiebungUndMaszStreuung(maßÄnderungen, out double? maßÄnderungProzent, out double? maßStreuungProzent);
            if (maßÄnderungProzent.HasValue == false || maßStreuungProzent.HasValue == false) return false;

            Calc_Abf_MittenMaßUndToleranz(awbMittenMaß, awbAbmaß, maßÄnderungProzent, maßStreuungProzent, out abfMittenmaß, out double? abfFuToleranz, out failedInfo, out mindestAbfFunktionsAbmaß);
            // The halving runs before the failure check, so on false abfAbmaß holds half the
            // scatter-only width instead of null, unlike the percentage overload.
            abfAbmaß = abfFuToleranz / 2.0;

            if (!string.IsNullOrWhiteSpace(failedInfo)) return false;

            return true;
        }


        /// <summary>
        /// The midpoint of each MinProzent..MaxProzent range is added when Maszvergroesserung is
        /// true and subtracted otherwise. The scatter is the root mean square of the range widths.
        /// For [0.2, 0.6] growing and [0.1, 0.3] shrinking, the shift is 0.4 − 0.2 = 0.2 and the
        /// scatter is √((0.16 + 0.04) / 2) ≈ 0.316. Both outputs are always numbers, and a null
        /// MinProzent or MaxProzent makes .Value throw.
        /// </summary>
        private static void CalcMaszverschiebungUndMaszStreuung(List<MaßÄnderung> maßÄnderungen, out double? maßVerschiebungProzent, out double? maszStreuungProzent) {
            maßVerschiebungProzent = 0;
            maszStreuungProzent = 0;
            double summeMittlereMaszverschiebung = 0;
            double summeMaszStreuung = 0;

            if (maßÄnderungen == null || !maßÄnderungen.Any()) {
                maszStreuungProzent = 0;
                maßVerschiebungProzent = 0;
                return;
            }

            maßÄnderungen.ForEach(mv => {
                double mittelwert = (mv.MaxProzent.Value + mv.MinProzent.Value) / 2.0;
                double toleranz = mv.MaxProzent.Value - mv.MinProzent.Value;
                summeMittlereMaszverschiebung = mv.Maszvergroesserung ? summeMittlereMaszverschiebung + mittelwert : summeMittlereMaszverschiebung - mittelwert;
                summeMaszStreuung += Math.Pow(toleranz, 2);
            });

            maszStreuungProzent = Math.Sqrt(summeMaszStreuung / maßÄnderungen.Count);
            maßVerschiebungProzent = summeMittlereMaszverschiebung;
        }


        private static void Calc_Awb_MittenMaßUndToleranz(double? abfMittenMaß, double? abfAbmaß, double? maßVerschiebungProzent, double? maßStreuungProzent, out double? mittenMaszAwb, out double? toleranzAwb) {
            toleranzAwb = default;
            mittenMaszAwb = default;

            if (!abfMittenMaß.HasValue || !abfAbmaß.HasValue || !maßVerschiebungProzent.HasValue || !maßStreuungProzent.HasValue) return;

            // Worked case: Abf 100 ± 0.1 with a 0.5 % shift and 0.3 % scatter gives centre 100.5,
            // scatter width 0.3, and tolerance √(0.2² + 0.3²) ≈ 0.3606, so the deviation is about
            // 0.1803.
            mittenMaszAwb = abfMittenMaß * (1.0 + (0.01 * maßVerschiebungProzent.Value));
            double toleranzZuMaszstreuung = 0.01 * maßStreuungProzent.Value * abfMittenMaß.Value;
            toleranzAwb = Math.Sqrt(Math.Pow(2 * abfAbmaß.Value,2) + Math.Pow(toleranzZuMaszstreuung, 2));
        }
        
        /// <summary>
        /// Divides out the shift and subtracts the squared scatter width from the squared Awb
        /// width. The scatter uses the recovered Abf centre, as the forward direction does, so
        /// 100.5 ± 0.1803 gives back 100 and √(0.13 − 0.09) = 0.2.
        /// </summary>
        private static void Calc_Abf_MittenMaßUndToleranz(double? mittenMaßAwb, double? abmaßAwb, double? maßVerschiebungProzent, double? maßStreuungProzent, out double? mittenMaßAbf, out double? toleranzAbf, out string failedInfo, out double? mindestAbfFunktionsAbmaß) {
            failedInfo = null;

            mittenMaßAbf = default;
            toleranzAbf = default;
            mindestAbfFunktionsAbmaß = default;

            if (!mittenMaßAwb.HasValue || !abmaßAwb.HasValue || !maßVerschiebungProzent.HasValue || !maßStreuungProzent.HasValue) return;

            mittenMaßAbf = mittenMaßAwb / (1.0 + (0.01 * maßVerschiebungProzent.Value));

            double toleranzZuMaszstreuung = 0.01 * maßStreuungProzent.Value * mittenMaßAbf.Value;

            double toleranzAwbFunktion = 2 * abmaßAwb.Value;
            // When the scatter alone is wider than the Awb width, no real tolerance remains. The
            // deviation that would suffice is half the scatter width, and both messages are joined
            // by a blank line. Equal widths still pass and yield zero.
            if (toleranzZuMaszstreuung > toleranzAwbFunktion) {
                mindestAbfFunktionsAbmaß = toleranzZuMaszstreuung / 2.0;
                failedInfo = string.Format(Resources.Das_funktional_erforderliche_Abmaß_von____mm_ist_unter_den_gegebenen_Anwendungsbedingungen_nicht_realisierbar_, abmaßAwb) + "\n\n" + string.Format(Resources.Mindestens_erforderlich_wäre_ein_Funktionsabmaß__unter_AWB__von____mm_, mindestAbfFunktionsAbmaß);
                toleranzAbf = toleranzZuMaszstreuung;
                return;
            }

            toleranzAbf = Math.Sqrt(Math.Pow(toleranzAwbFunktion, 2) - Math.Pow(toleranzZuMaszstreuung, 2));
        }

        


    }
}
