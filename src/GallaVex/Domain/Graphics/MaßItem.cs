/*
 * WPF-brush data holders for drawing tolerance measures: each MaßItem carries a largest and a
 * smallest measure with position, width and brushes, and a MaßItemGroup gathers items under one
 * origin and one text label.
 */
using System.Collections.Generic;
using System.Windows.Media;


namespace GallaVex.Domain.Graphics
{
    public class MaßItem
    {
    public double Größtmaß { get; set; }
    public double KleinstMaß { get; set; }
    public Brush LineBrush { get; set; }
    public double RelativeOriginX { get; set; }
    public double Width { get; set; }
    /// <summary>
    /// Null means not set.
    /// </summary>
    public Brush? RectangleBrush { get; set; } = null;
    public bool? InnenTeilMaß { get; set; } = null;
    }

    public class MaßItemGroup
    {
        public double OriginX { get; set; }
        public List<MaßItem> MaßItems { get; set; }
        public string Text { get; set; }
        public bool TextAlignmentRight { get; set; }
        public double TextOffsetX { get; set; } = 0;
        public SolidColorBrush TextBrush { get; set; }
    }
}
