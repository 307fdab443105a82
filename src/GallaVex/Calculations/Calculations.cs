/*
 * Provides stateless dimensional formulas: min/max ranges for post-shrinkage, swelling, thermal
 * expansion and thermal contraction, plus fit calculations between a reference part and its mating
 * part. The fit methods form inverse pairs. The CalcResultierendenMaße methods turn a reference
 * ToleranzMasz and a required smallest and largest clearance or interference into the mating
 * part's limits. CalcPassungsAngaben recovers clearance or interference from two ToleranzMasz
 * values. Every ToleranzMasz is read as Mittenmaß ± Abmaß.
 */
using Telvibex.Common.Logics;
using Telvibex.Constants.Enums;
using GallaVex.DataModel;
using System;

namespace GallaVex.Calculations {
    public abstract class Calculations {


        public const int MINDEST_SHOREHAERTE_A = 10;

        /// <summary>
        /// Min is 0 whenever a range is produced. amorph and halbkristallin both scale the
        /// processing shrinkage by the factor. elastisch also needs vsOhneFuellUndVerstStoffe, for
        /// example 1.2 · 1.5 / 1.0 − 1.5 = 0.3. A zero divisor gives an infinite max, and any other
        /// enum value leaves both outputs null.
        /// </summary>
        public static void CalculationNachschwindung(EPolymerStruktur? typeOfPolymerStruktur, double? verarbSchwindung, double? vsOhneFuellUndVerstStoffe, double? faktorVerarbSchwindung, out double? min, out double? max) {
            min = null;
            max = null;

            if (typeOfPolymerStruktur == null || verarbSchwindung == null || faktorVerarbSchwindung == null) {
                return;
            }

            switch (typeOfPolymerStruktur) {
                case EPolymerStruktur.amorph:
                    min = 0d;
                    max = verarbSchwindung * faktorVerarbSchwindung;
                    break;

                case EPolymerStruktur.halbkristallin:
                    min = 0d;
                    max = verarbSchwindung * faktorVerarbSchwindung;
                    break;

                case EPolymerStruktur.elastisch:

                    if (vsOhneFuellUndVerstStoffe == null) return;
                    min = 0d;
                    max = faktorVerarbSchwindung * verarbSchwindung / vsOhneFuellUndVerstStoffe - verarbSchwindung;
                    break;
            }

        }


        /// <summary>
        /// For an enclosing reference the interference is added: the smallest mating size lies
        /// kleinstSpielOderÜbermaß above the reference maximum, and the largest lies
        /// größtSpielOderÜbermaß above the reference minimum. For example, 10 ± 0.02 with 0.05..0.1
        /// gives 10.07..10.08. For an inner reference the interference is subtracted, giving
        /// 9.92..9.93. Returns false with zeros if any input is missing.
        /// </summary>
        public static bool CalcResultierendenMaßeFürPresspassung(bool bezugsteilMaßIsDasUmschließendeMaß, ToleranzMasz bezugsTeilMaß, double? kleinstSpielOderÜbermaß, double? größtSpielOderÜbermaß, out double kleinstMaß, out double größtMaß) {
            kleinstMaß = 0;
            größtMaß = 0;

            if (bezugsTeilMaß.Abmaß == null ||
                bezugsTeilMaß.Mittenmaß == null ||
                kleinstSpielOderÜbermaß == null ||
                größtSpielOderÜbermaß == null) return false;

            if (bezugsteilMaßIsDasUmschließendeMaß) {
                kleinstMaß = bezugsTeilMaß.Mittenmaß.Value + bezugsTeilMaß.Abmaß.Value + kleinstSpielOderÜbermaß.Value;
                größtMaß = bezugsTeilMaß.Mittenmaß.Value - bezugsTeilMaß.Abmaß.Value + größtSpielOderÜbermaß.Value;
            } else {
                kleinstMaß = bezugsTeilMaß.Mittenmaß.Value + bezugsTeilMaß.Abmaß.Value - größtSpielOderÜbermaß.Value;
                größtMaß = bezugsTeilMaß.Mittenmaß.Value - bezugsTeilMaß.Abmaß.Value - kleinstSpielOderÜbermaß.Value;
            }

            return true;
        }


        /// <summary>
        /// Positive results mean clearance when isSpielPassung is set and interference otherwise,
        /// so each press branch is the clearance branch with its operands swapped. Feeding back the
        /// press example, hole 9.98..10.02 and result 10.07..10.08, gives größt 0.10 and kleinst
        /// 0.05. Any missing value leaves both outputs null.
        /// </summary>
        public static void CalcPassungsAngaben(bool bezugsteilMaßIsDasUmschließendeMaß, bool isSpielPassung, ToleranzMasz bezugsteilMaß, ToleranzMasz resultMaß, out double? größtSpielOderÜbermaß, out double? kleinstSpielOderÜbermaß) {
            größtSpielOderÜbermaß = null;
            kleinstSpielOderÜbermaß = null;

            if (bezugsteilMaß.Abmaß == null ||
                bezugsteilMaß.Mittenmaß == null ||
                resultMaß.Abmaß == null ||
                resultMaß.Mittenmaß == null) return;

            double bezugsmaxMaß = bezugsteilMaß.Mittenmaß.Value + bezugsteilMaß.Abmaß.Value;
            double bezugsminMaß = bezugsteilMaß.Mittenmaß.Value - bezugsteilMaß.Abmaß.Value;
            double resultmaxMaß = resultMaß.Mittenmaß.Value + resultMaß.Abmaß.Value;
            double resultminMaß = resultMaß.Mittenmaß.Value - resultMaß.Abmaß.Value;

            if (isSpielPassung) {
                if (bezugsteilMaßIsDasUmschließendeMaß) {
                    größtSpielOderÜbermaß = bezugsmaxMaß - resultminMaß;
                    kleinstSpielOderÜbermaß = bezugsminMaß - resultmaxMaß;
                } else {
                    größtSpielOderÜbermaß = resultmaxMaß - bezugsminMaß;
                    kleinstSpielOderÜbermaß = resultminMaß - bezugsmaxMaß;
                }
            } else {  //Presspass
                if (bezugsteilMaßIsDasUmschließendeMaß) {
                    größtSpielOderÜbermaß = resultmaxMaß - bezugsminMaß;
                    kleinstSpielOderÜbermaß = resultminMaß - bezugsmaxMaß;
                } else {
                    größtSpielOderÜbermaß = bezugsmaxMaß - resultminMaß;
                    kleinstSpielOderÜbermaß = bezugsminMaß - resultmaxMaß;
                }
            }

        }




        /// <summary>
        /// Mirrors the press-fit version: clearance is subtracted for an enclosing reference and
        /// added for an inner one. A hole of 10 ± 0.02 with clearance 0.05..0.1 thus yields a
        /// mating part of 9.92..9.93.
        /// </summary>
        public static bool CalcResultierendenMaßeFürSpielpassung(bool bezugsteilMaßIsDasUmschließendeMaß, ToleranzMasz bezugsTeilMaß, double? kleinstSpielOderÜbermaß, double? größtSpielOderÜbermaß, out double kleinstMaß, out double größtMaß) {
            kleinstMaß = 0;
            größtMaß = 0;

            if (bezugsTeilMaß.Abmaß == null ||
                bezugsTeilMaß.Mittenmaß == null ||
                kleinstSpielOderÜbermaß == null ||
                größtSpielOderÜbermaß == null) return false;

            if (bezugsteilMaßIsDasUmschließendeMaß) {
                kleinstMaß = bezugsTeilMaß.Mittenmaß.Value + bezugsTeilMaß.Abmaß.Value - größtSpielOderÜbermaß.Value;
                größtMaß = bezugsTeilMaß.Mittenmaß.Value - bezugsTeilMaß.Abmaß.Value - kleinstSpielOderÜbermaß.Value;
            } else {
                kleinstMaß = bezugsTeilMaß.Mittenmaß.Value + bezugsTeilMaß.Abmaß.Value + kleinstSpielOderÜbermaß.Value;
                größtMaß = bezugsTeilMaß.Mittenmaß.Value - bezugsTeilMaß.Abmaß.Value + größtSpielOderÜbermaß.Value;
            }

            return true;
        }


        /// <summary>
        /// FunktionsMaß uses a quarter of the saturation value instead of a half. For example, 2
        /// with a conversion factor of 1 gives 0.25 · 2 · 1 / 20 = 0.025. Min is always 0.
        /// </summary>
        public static void CalculationQuellung(ETypeOfMaße typeOfMaße, double umrechnungsfaktorWasserSaettingungsKonzentration, double prozentSaettigungsKonzentrationWasserlagerung23GradC, out double? min, out double? max) {

            min = 0d;

            var reduzierungsfaktorZwischenWasserAtmosphereUndLagerungInWasser = typeOfMaße == ETypeOfMaße.FunktionsMaß ? 0.25d : 0.5d;

            max = (reduzierungsfaktorZwischenWasserAtmosphereUndLagerungInWasser * prozentSaettigungsKonzentrationWasserlagerung23GradC * umrechnungsfaktorWasserSaettingungsKonzentration) / 20d;
        }

        /// <summary>
        /// Only temperatures of 23 or above produce a range, and max grows linearly with the
        /// excess. Coefficient 80 at 80 gives 80 · 0.01 · 57 / 100 = 0.456, and exactly 23 gives 0.
        /// </summary>
        public static void CalculationWaermedehnung(double maximaleFormteilTemperatur, double wärmeAusdehnungsKoeffizient, out double? min, out double? max) {
            if (maximaleFormteilTemperatur < 23) {
                min = null;
                max = null;
                return;
            }
            min = 0;
            max = wärmeAusdehnungsKoeffizient * 0.01 * (maximaleFormteilTemperatur - 23) / 100; 
        }


        /// <summary>
        /// Only temperatures of 23 or below produce a range. Coefficient 80 at −20 gives 80 · 0.01
        /// · 43 / 100 = 0.344.
        /// </summary>
        public static void CalculationWaermeKontraktion(double minimaleFormteilTemperatur, double waermeDehnzahl, out double? min, out double? max) {
            if (minimaleFormteilTemperatur > 23) {
                min = null;
                max = null;
                return;
            }

            min = 0;
            max = waermeDehnzahl * 0.01 * (23 - minimaleFormteilTemperatur) / 100; 
        
        }


        /// <summary>
        /// Piecewise in the natural logarithm. Above 1200 the result equals 2000 · E^−0.4, so 3000
        /// gives about 81.3. Otherwise it is 40 · (10 − ln E), so 1000 gives about 123.7. A zero
        /// modulus makes the log −∞ and the result +∞; a negative modulus yields NaN.
        /// </summary>
        public static double? CalcWaermeDehnzahlByEmodul(double? eModul) {
            if (eModul == null) return null;

            double lnEModul = Math.Log(eModul.Value, Math.E);

            if(eModul > 1200) { 
              return  0.002 * Math.Pow(Math.E, -0.4 * lnEModul) *1000000;
            }
           
            return 0.00004 * (10 - lnEModul) *1000000;
        }

        /// <summary>
        /// Converts the hardness to a modulus through
        /// Deformationskennwerte.CalcE0ModulByShorehärte, passing isDShoreHärte along, then applies
        /// the modulus formula.
        /// </summary>
        public static double? CalcWaermeDehnzahlByShoreHaerte(int? shoreHaerte, bool isDShoreHärte) {
            if (shoreHaerte == null) return null;
            return CalcWaermeDehnzahlByEmodul(Deformationskennwerte.CalcE0ModulByShorehärte(isDShoreHärte, shoreHaerte));
        }
    }
}
