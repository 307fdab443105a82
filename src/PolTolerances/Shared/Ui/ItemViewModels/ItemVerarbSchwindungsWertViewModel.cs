/*
 * Presents one processing-shrinkage value of a moulding material as a display row. The constructor
 * fixes whether the row is usable, and that flag sets both the text colour and whether the
 * shrinkage range is shown. The caller sets FormStoff and VerarbeitungsEigenschaftsWert after
 * construction, and the text properties read from them. The language string chooses between German
 * and English process names.
 */
using Telvibex.MVVM;
using PolTolerances.DataModel.Core;
using PolTolerances.Domain;
using GallaVex.Language.Properties;
using PolTolerances.Shared.Domain;
using PolTolerances.Shared.Ui.ViewModels.Zuordnungshilfe;
using System.Linq;
using System.Windows.Media;

namespace PolTolerances.Shared.Ui.ItemViewModels
{
    public class ItemVerarbSchwindungsWertViewModel : BaseViewmodel
    {
        /// <summary>
        /// This is set only in the constructor and has no setter, so a row whose usability changes
        /// has to be rebuilt.
        /// </summary>
        private readonly bool _nutzbar;

        public ItemVerarbSchwindungsWertViewModel(bool nutzbar, string language) : base(language)
        {
            _nutzbar = nutzbar;
        }


        public Brush BrushDependsOnVersion
        {
            get
            {
                if (_nutzbar == false) return Brushes.LightGray;
                return Brushes.Black;
            }
        }
        public FormStoffe FormStoff { get; set; }

        public bool Nutzbar
        {
            get
            {
                return _nutzbar;
            }
        }

        /// <summary>
        /// Returns null when there is no material, no property values or no "ShoreHaerte" entry.
        /// Otherwise it returns the label plus WertVon, for example "60", or the range "60 ... 80"
        /// when WertBis is "80".
        /// </summary>
        public string SonstigeAngaben
        {
            get
            {
                if (FormStoff == null) return null;
                if (FormStoff.StoffEigenschaftswerte.Any() == false) return null;
                var search = FormStoff.StoffEigenschaftswerte.FirstOrDefault(m => m.Stoffeigenschaften.Key == "ShoreHaerte");
                if (search == null) return null;
                if (string.IsNullOrEmpty(search.WertBis)) return Resources.ShoreHaerte_DP + " " + search.WertVon;
                return Resources.ShoreHaerte_DP + " " + search.WertVon + " ... " + search.WertBis;
            }
        }


        public VerarbeitungsEigenschaftsWerte VerarbeitungsEigenschaftsWert { get; set; }

        public string VerarbSchwindungsBereich
        {
            get
            {
                // Unusable rows show only "..." and never read VerarbeitungsEigenschaftsWert, so
                // it may stay unset for them; usable rows need it set.
                if (_nutzbar == false) return "...";
                return VerarbeitungsEigenschaftsWert.WertVon + " ... " + VerarbeitungsEigenschaftsWert.WertBis;
            }
        }

        public string Verfahren
        {
            get
            {
                // Any language code that starts with "de" picks the German name, and every other
                // code picks the English one.
                if (Language.StartsWith("de")) return VerarbeitungsEigenschaftsWert.VerarbeitungsEigenschaften.Fertigungsverfahren.Bezeichnung;
                return VerarbeitungsEigenschaftsWert.VerarbeitungsEigenschaften.Fertigungsverfahren.BezeichnungEn;
            }
        }

        public string KurzzeichenKomplettProperty
        {
            get
            {
                return DmFormstoff.GetKurzzeichenKomplett(FormStoff, this.Language);
            }
        }
    }
}
