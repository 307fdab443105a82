/*
 * Holds the formatting of the current selection as nullable properties plus a set of paragraph
 * format flags. Values come in as WPF dependency property values through
 * UpdateAsCurrentSelectedProperty, where DependencyProperty.UnsetValue becomes null.
 * SetCurrentParagraphFormat switches single flags on or off.
 */
using System.Linq;
using System.Windows;

namespace Telvibex.Rtf
{
    public class StateProvider
    {
        #region Properties.


        /// <summary>
        /// Only the FontFamily.Source string is kept, not the FontFamily object.
        /// </summary>
        public string CurrentSelectedFontFamily {  get; set; }


        public double? CurrentSelectedFontSize { get; set; }


        public FontStyle? CurrentSelectedFontStyle { get; set; }


        public FontWeight? CurrentSelectedFontWeight { get; set; }


        public bool? CurrentSelectedUnderline { get; set; }


        public Definitions.ETypeOfParagraphFormat TypeOfParagraphFormat { get; set; }

        #endregion


        #region Methods.


        /// <summary>
        /// A set call ORs the bits of format in, and a clear call removes only those bits, so the
        /// other flags stay as they were. The combined result is returned.
        /// </summary>
        public Definitions.ETypeOfParagraphFormat SetCurrentParagraphFormat(Definitions.ETypeOfParagraphFormat format, bool set)
        {
            if (set)
                TypeOfParagraphFormat |= format;
            else
                TypeOfParagraphFormat &= ~format;

            return TypeOfParagraphFormat;
        }


        /// <summary>
        /// Properties other than the five checked here are ignored. A value of the wrong type
        /// throws when it is cast.
        /// </summary>
        public void UpdateAsCurrentSelectedProperty(System.Windows.DependencyProperty dependencyProperty, object propertyValue)
        {
            // For text decorations, underline is true when any decoration in the collection has
            // Underline location. An empty collection gives false, and UnsetValue gives null.
            if (dependencyProperty == System.Windows.Documents.TextElement.FontSizeProperty)
                CurrentSelectedFontSize = propertyValue == System.Windows.DependencyProperty.UnsetValue ? (double?)null : (double)propertyValue;
            else if (dependencyProperty == System.Windows.Documents.TextElement.FontFamilyProperty)
                CurrentSelectedFontFamily = propertyValue == System.Windows.DependencyProperty.UnsetValue ? null : ((System.Windows.Media.FontFamily)propertyValue).Source;
            else if (dependencyProperty == System.Windows.Documents.TextElement.FontWeightProperty)
                CurrentSelectedFontWeight = propertyValue == System.Windows.DependencyProperty.UnsetValue ? (FontWeight?)null : (FontWeight)propertyValue;
            else if (dependencyProperty == System.Windows.Documents.TextElement.FontStyleProperty)
                CurrentSelectedFontStyle = propertyValue == System.Windows.DependencyProperty.UnsetValue ? (FontStyle?)null : (FontStyle)propertyValue;
            else if (dependencyProperty == System.Windows.Documents.Inline.TextDecorationsProperty)
                CurrentSelectedUnderline = propertyValue == System.Windows.DependencyProperty.UnsetValue ? (bool?)null : ((System.Windows.TextDecorationCollection)propertyValue).FirstOrDefault(x => (x.Location == System.Windows.TextDecorationLocation.Underline)) != null;
        }


        #endregion
    }
}
