/*
 * Stores the settings of one Passung: a Bezeichnung, the Bezugsteil measure as a ToleranzMasz, and
 * the Größt and Kleinst values for Spiel or Übermaß. It also holds flags that classify the
 * resulting measure, and a BezugsTeilAwbIdent string. The class performs no calculation or
 * validation, so any relation between these values is up to the caller.
 */
namespace GallaVex.DataModel
{
    public class Passung : BaseObj
    {
        private string _bezeichnung;
        /// <summary>
        /// Nullable, so an unset value stays null rather than 0.
        /// </summary>
        private double? _bezugsTeilGrößtSpielOderÜbermaß;
        private bool _isSpielPassung;
        private double? _bezugsTeilKleinstSpielOderÜbermaß;
        /// <summary>
        /// Null until assigned. The empty constructor does not create a ToleranzMasz.
        /// </summary>
        private ToleranzMasz _passungBezugsteilMaß;
        /// <summary>
        /// These flags default to false, so a new Passung is not a Spiel fit and its resulting
        /// measure is neither wall-thickness nor tool-bound.
        /// </summary>
        private bool _passungBezugsteilMaßIstUmschliessendesMaß;
        private bool _resultierendesMaßIstWanddickenMaß;
        private bool _resultierendesMaßIstWerkzeuggebundenesMaß;

        /// <summary>
        /// A plain string. Nothing here checks it against an AnwendungsBedingung.
        /// </summary>
        private string _bezugsTeil_AwbIdent;

        public Passung()
        {
        }

        public string Bezeichnung
        {
            get => _bezeichnung;
            set => _bezeichnung = value;
        }

        public double? BezugsTeilGrößtSpielOderÜbermaß
        {
            get => _bezugsTeilGrößtSpielOderÜbermaß;
            set => _bezugsTeilGrößtSpielOderÜbermaß = value;
        }

        public double? BezugsTeilKleinstSpielOderÜbermaß
        {
            get => _bezugsTeilKleinstSpielOderÜbermaß;
            set => _bezugsTeilKleinstSpielOderÜbermaß = value;
        }

        public ToleranzMasz PassungBezugsteilMaß
        {
            get => _passungBezugsteilMaß;
            set => _passungBezugsteilMaß = value;
        }

        public bool PassungBezugsteilMaßIstUmschliessendesMaß
        {
            get => _passungBezugsteilMaßIstUmschliessendesMaß;
            set => _passungBezugsteilMaßIstUmschliessendesMaß = value;
        }

        public bool ResultierendesMaßIstEinWanddickenMaß
        {
            get => _resultierendesMaßIstWanddickenMaß;
            set => _resultierendesMaßIstWanddickenMaß = value;
        }

        public bool ResultierendesMaßIstEinWerkzeuggebundenesMaß
        {
            get => _resultierendesMaßIstWerkzeuggebundenesMaß;
            set => _resultierendesMaßIstWerkzeuggebundenesMaß = value;
        }

        public bool IsSpielPassung
        {
            get => _isSpielPassung;
            set => _isSpielPassung = value;
        }

        public string BezugsTeilAwbIdent
        {
            get => _bezugsTeil_AwbIdent;
            set => _bezugsTeil_AwbIdent = value;
        }
    }
}
