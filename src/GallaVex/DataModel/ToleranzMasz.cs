/*
 * Represents one toleranced measure, with a nullable Mittenmaß and Abmaß, a measure type, flags
 * and notes. It also records which Maßbezugssystem the measure refers to. The transformation-based
 * constructor derives that system through GetMaßbezugsSystem. The other constructor takes the
 * system directly.
 */
using PolTolerances.Definitions;

namespace GallaVex.DataModel
{
    public class ToleranzMasz : BaseObj
    {
        private double? _abmaß;
        private string _maßbezogeneAwbIdent;
        private bool _maßFürEinKunststoffteil;
        private double? _mittenmaß;
        private string _notizen;
        private ETypeOfMasz? _typeOfMaß;
        private ETypeOfMaszbezugsSystem _typeOfMaßbezugsSystem;
        private bool _wanddickenMaß;
        private bool _werkzeuggebundenesMaß;

        public ToleranzMasz(ETypeOfTransformation typeOfTransformation, bool maßEinesKunststoffTeils)
        {
            this.TypeOfMaßBezugsSystem = GetMaßbezugsSystem(typeOfTransformation);
            this.MaßFürEinKunststoffteil = maßEinesKunststoffTeils;
        }

        public ToleranzMasz(ETypeOfMaszbezugsSystem typeOfMaszbezugsSystem, bool maßEinesKunststoffTeils)
        {
            this.TypeOfMaßBezugsSystem = typeOfMaszbezugsSystem;
            this.MaßFürEinKunststoffteil = maßEinesKunststoffTeils;
        }

        /// <summary>
        /// Unknown and Injection map to Werkzeug. Compression, Transfer and any unnamed value fall
        /// through to Schwindungsbezugsmass.
        /// </summary>
        public static ETypeOfMaszbezugsSystem GetMaßbezugsSystem(ETypeOfTransformation typeOfTransformation)
        {
            switch (typeOfTransformation)
            {
                case ETypeOfTransformation.Unknown:
                case ETypeOfTransformation.Injection:
                    return ETypeOfMaszbezugsSystem.Werkzeug;

                case ETypeOfTransformation.Compression:
                case ETypeOfTransformation.Transfer:
                default:
                    return ETypeOfMaszbezugsSystem.Schwindungsbezugsmass;
            }
        }

        /// <summary>
        /// Leaves TypeOfMaßBezugsSystem at the enum's zero value and MaßFürEinKunststoffteil false.
        /// </summary>
        public ToleranzMasz()
        {
        }

        public bool WanddickenMaß
        {
            get => _wanddickenMaß;
            set => _wanddickenMaß = value;
        }

        /// <summary>
        /// Both values start null, so a null Abmaß or Mittenmaß means unset, which is different
        /// from 0.
        /// </summary>
        public double? Abmaß
        {
            get => _abmaß;
            set => _abmaß = value;
        }

        public string MaßbezogeneAwbIdent
        {
            get => _maßbezogeneAwbIdent;
            set => _maßbezogeneAwbIdent = value;
        }

        public bool MaßFürEinKunststoffteil
        {
            get => _maßFürEinKunststoffteil;
            set => _maßFürEinKunststoffteil = value;
        }

        public double? Mittenmaß
        {
            get => _mittenmaß;
            set => _mittenmaß = value;
        }

        /// <summary>
        /// Nullable, unlike TypeOfMaßBezugsSystem, so a measure can exist without a type.
        /// </summary>
        public ETypeOfMasz? TypeOfMaß
        {
            get => _typeOfMaß;
            set => _typeOfMaß = value;
        }

        public ETypeOfMaszbezugsSystem TypeOfMaßBezugsSystem
        {
            get => _typeOfMaßbezugsSystem;
            set => _typeOfMaßbezugsSystem = value;
        }

        public bool WerkzeuggebundenesMaß
        {
            get => _werkzeuggebundenesMaß;
            set => _werkzeuggebundenesMaß = value;
        }

        public string Notizen
        {
            get => _notizen;
            set => _notizen = value;
        }
    }
}
