using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using GallaVex.Language.Properties;
using PolTolerances.Definitions;

namespace GallaVex.PolTol
{
    public abstract class DmBaseObj : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected bool SetField<T>(ref T field, T value, [CallerMemberName] string propertyName = null)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return false;

            field = value;
            OnPropertyChanged(propertyName);
            return true;
        }

        /// <summary>
        /// Liefert die Angabe eines tolerierten Maßes als Text: "Mittenmaß ± Abmaß", fett als **…**, auf Wunsch mit dem Maßbezugssystem.
        /// </summary>
        protected string GetToleranzMaßAngabe(ETypeOfMasz? typeOfMaß, double? mittenmaß, double? abmaß, ETypeOfMaszbezugsSystem bezugsSystem, bool bold, bool mitMaßbezugsSystem)
        {
            if (mittenmaß == null || abmaß == null) return string.Empty;

            var text = string.Format("{0:F3} ± {1:F3}", mittenmaß, abmaß);
            if (bold) text = "**" + text + "**";

            if (mitMaßbezugsSystem)
            {
                if (bezugsSystem == ETypeOfMaszbezugsSystem.Abf) text += " " + Resources.ABF;
                else if (bezugsSystem == ETypeOfMaszbezugsSystem.Awb) text += " " + Resources.AWB;
            }

            return text;
        }
    }
}
