/*
 * Holds one dimension change as a percent range from MinProzent to MaxProzent, with a type, a
 * growth flag, a unit and two note fields. The static helpers classify the type.
 * IstEsEineMaßbezogeneMaßÄnderung picks out the four Verschleiss and Verformung types.
 * IstEsEineMaßvergrößerung gives the growth direction only for those four.
 * MaszVergroesserungByType gives a direction for every type except EigeneWerte. IsEqual compares
 * the content of two instances, not their identity.
 */
using Telvibex.Common;
using System;

namespace GallaVex.DataModel
{
    public class MaßÄnderung : BaseObj
    {
        public enum ETypeOfMaßÄnderung
        {
            WaermeDehnung = 10,
            WaermeKontraktion = 15,
            Quellung = 20,
            Nachschwindung = 25,
            VerschleissInnenmasz = 30,
            VerschleissAussenmasz = 35,
            VerformungDehnung = 40,
            VerformungStauchung = 45,
            /// <summary>
            /// EigeneWerte has no case in MaszVergroesserungByType, so passing it there throws.
            /// </summary>
            EigeneWerte = 100,
        }

        private string _generierteNotizen;
        /// <summary>
        /// Setting TypeOfMaßÄnderung does not update this flag. The two stay consistent only if the
        /// caller sets both, for example from MaszVergroesserungByType.
        /// </summary>
        private bool _maszVergroesserung;
        private double? _maxProzent;
        private double? _minProzent;
        private ETypeOfMaßÄnderung? _typeOfMaßÄnderung;
        private string _unit;
        private string _userNotizen;

        public MaßÄnderung()
        {
            // Every new instance starts with the percent unit, which IsEqual then compares.
            this.Unit = "%";
        }

        public string GenerierteNotizen
        {
            get { return _generierteNotizen; }
            set { _generierteNotizen = value; }
        }

        public bool Maszvergroesserung
        {
            get { return _maszVergroesserung; }
            set { _maszVergroesserung = value; }
        }

        public double? MaxProzent
        {
            get { return _maxProzent; }
            set
            {
                _maxProzent = value;
            }
        }

        public double? MinProzent
        {
            get { return _minProzent; }
            set
            {
                _minProzent = value;
            }
        }

        public ETypeOfMaßÄnderung? TypeOfMaßÄnderung
        {
            get
            {
                return _typeOfMaßÄnderung;
            }
            set => _typeOfMaßÄnderung = value;
        }

        public string Unit
        {
            get => _unit;
            set => _unit = value;
        }

        public string UserNotizen
        {
            get => _userNotizen;
            set => _userNotizen = value;
        }

        public static bool IstEsEineMaßbezogeneMaßÄnderung(ETypeOfMaßÄnderung? typeOfMaßÄnderung)
        {
            // Exactly four types count. A null type or any other value yields false.
            return
                typeOfMaßÄnderung == ETypeOfMaßÄnderung.VerschleissInnenmasz ||
                typeOfMaßÄnderung == ETypeOfMaßÄnderung.VerschleissAussenmasz ||
                typeOfMaßÄnderung == ETypeOfMaßÄnderung.VerformungDehnung ||
                typeOfMaßÄnderung == ETypeOfMaßÄnderung.VerformungStauchung;
        }

        /// <summary>
        /// Three results are possible: null for a null type and for every type that is not
        /// measure-related, true for VerschleissInnenmasz and VerformungDehnung, and false for the
        /// other two. For those four types the result agrees with MaszVergroesserungByType.
        /// </summary>
        public static bool? IstEsEineMaßvergrößerung(ETypeOfMaßÄnderung? typeOfMaßÄnderung)
        {
            if (typeOfMaßÄnderung == null)
            {
                return null;
            }
            else if (typeOfMaßÄnderung == ETypeOfMaßÄnderung.VerschleissInnenmasz)
            {
                return true;
            }
            else if (typeOfMaßÄnderung == ETypeOfMaßÄnderung.VerschleissAussenmasz)
            {
                return false;
            }
            else if (typeOfMaßÄnderung == ETypeOfMaßÄnderung.VerformungStauchung)
            {
                return false;
            }
            else if (typeOfMaßÄnderung == ETypeOfMaßÄnderung.VerformungDehnung)
            {
                return true;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// Unlike the nullable variant, this one also covers the Waerme, Quellung and
        /// Nachschwindung types. For example, WaermeDehnung gives true and Nachschwindung gives
        /// false.
        /// </summary>
        public static bool MaszVergroesserungByType(ETypeOfMaßÄnderung typeOfMaßÄnderung)
        {
            switch (typeOfMaßÄnderung)
            {
                case ETypeOfMaßÄnderung.WaermeKontraktion:
                    return false;

                case ETypeOfMaßÄnderung.WaermeDehnung:
                    return true;

                case ETypeOfMaßÄnderung.Nachschwindung:
                    return false;

                case ETypeOfMaßÄnderung.Quellung:
                    return true;

                case ETypeOfMaßÄnderung.VerformungDehnung:
                    return true;

                case ETypeOfMaßÄnderung.VerformungStauchung:
                    return false;

                case ETypeOfMaßÄnderung.VerschleissAussenmasz:
                    return false;

                case ETypeOfMaßÄnderung.VerschleissInnenmasz:
                    return true;

                default:
                    // Reached for EigeneWerte and for any integer cast to the enum without a named
                    // member.
                    throw new Exception("Typ nicht berücksichtigt!");
            }
        }

        /// <summary>
        /// UserNotizen, Id, Created and Updated are ignored, so two stored copies with different
        /// ids can still be equal.
        /// </summary>
        public bool IsEqual(MaßÄnderung maßÄnderung)
        {
            if (maßÄnderung == null)
            {
                return false;
            }

            // Unit is compared as an ordinal, case-sensitive string, so "%" and "% " differ.
            if (this.Unit != maßÄnderung.Unit) return false;
            // Both percentages are compared with a tolerance of 0.0001 rather than exact double
            // equality.
            if (!Doubles.AreDoublesEqual(this.MaxProzent, maßÄnderung.MaxProzent, 0.0001)) return false;
            if (!Doubles.AreDoublesEqual(this.MinProzent, maßÄnderung.MinProzent, 0.0001)) return false;
            if (this.TypeOfMaßÄnderung != maßÄnderung.TypeOfMaßÄnderung) return false;
            if (this.GenerierteNotizen != maßÄnderung.GenerierteNotizen) return false;
            if (this.Maszvergroesserung != maßÄnderung.Maszvergroesserung) return false;

            return true;
        }

        public bool IstEsEineMaßbezogeneMaßÄnderung()
        {
            return IstEsEineMaßbezogeneMaßÄnderung(this._typeOfMaßÄnderung);
        }

        public bool ParametersAreValid()
        {
            // Checks only that the three values are present. No ordering between MinProzent and
            // MaxProzent is tested here.
            return this.MinProzent != null && this.MaxProzent != null && this.TypeOfMaßÄnderung != null;
        }
    }
}
