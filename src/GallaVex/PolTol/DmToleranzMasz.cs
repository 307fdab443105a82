/*
 * Wraps a ToleranzMasz data object as a bindable domain object. Every property reads and writes
 * directly through to the wrapped instance. Each setter writes first and then raises two
 * notifications: one for the property itself and one for ToleranzMasz, so bindings to the whole
 * object refresh as well.
 */
using System.Runtime.CompilerServices;
using GallaVex.DataModel;
using PolTolerances.Definitions;

namespace GallaVex.PolTol
{
    public class DmToleranzMasz : DmBaseObj
    {
        public enum ETypeOfMaßBezug
        {
            BasisMaß,
            ResultierendesMaß,
            ResultierendesMaßTransformiert
        }

        /// <summary>
        /// Held for the object's whole lifetime and returned unchanged by the ToleranzMasz
        /// property, so edits made here are visible through that reference.
        /// </summary>
        private readonly ToleranzMasz _toleranzMasz;

        public DmToleranzMasz(ToleranzMasz toleranzMasz, ETypeOfMaßBezug typeOfMaßBezug)
        {
            _toleranzMasz = toleranzMasz;
        }

        public ToleranzMasz ToleranzMasz => _toleranzMasz;

        public double? Mittenmaß
        {
            get => _toleranzMasz.Mittenmaß;
            set
            {
                // There is no equality check here, unlike SetField: assigning the same value still
                // raises both notifications.
                _toleranzMasz.Mittenmaß = value;
                OnToleranzMaszChanged();
            }
        }

        public double? Abmaß
        {
            get => _toleranzMasz.Abmaß;
            set
            {
                _toleranzMasz.Abmaß = value;
                OnToleranzMaszChanged();
            }
        }

        public ETypeOfMasz? TypeOfMaß
        {
            get => _toleranzMasz.TypeOfMaß;
            set
            {
                _toleranzMasz.TypeOfMaß = value;
                OnToleranzMaszChanged();
            }
        }

        public ETypeOfMaszbezugsSystem TypeOfMaßBezugsSystem
        {
            get => _toleranzMasz.TypeOfMaßBezugsSystem;
            set
            {
                _toleranzMasz.TypeOfMaßBezugsSystem = value;
                OnToleranzMaszChanged();
            }
        }

        public bool IsWerkzeuggebundenesMaß
        {
            get => _toleranzMasz.WerkzeuggebundenesMaß;
            set
            {
                _toleranzMasz.WerkzeuggebundenesMaß = value;
                OnToleranzMaszChanged();
            }
        }

        public bool IstEinWanddickenMaß
        {
            get => _toleranzMasz.WanddickenMaß;
            set
            {
                _toleranzMasz.WanddickenMaß = value;
                OnToleranzMaszChanged();
            }
        }

        public bool MaßFürEinKunststoffteil
        {
            get => _toleranzMasz.MaßFürEinKunststoffteil;
            set
            {
                _toleranzMasz.MaßFürEinKunststoffteil = value;
                OnToleranzMaszChanged();
            }
        }

        /// <summary>
        /// CallerMemberName supplies the name of the calling setter, so the setters pass no
        /// argument. Called from any other member, it would report that member's name instead.
        /// </summary>
        private void OnToleranzMaszChanged([CallerMemberName] string propertyName = null)
        {
            OnPropertyChanged(propertyName);
            // Raised after the specific property, so that handlers reading ToleranzMasz already
            // see the written value.
            OnPropertyChanged(nameof(ToleranzMasz));
        }
    }
}
