// Stand-in for the maker's control library OBMENO_Controls (not to be had here).
// CustomButton is a plain button: the rounded drawing is not rebuilt.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace OBMENO_Controls
{
    [Flags]
    public enum Corners
    {
        TopLeft = 1,
        TopRight = 2,
        BottomLeft = 4,
        BottomRight = 8
    }

    public class CustomButton : Button
    {
        public Color ActiveBackColor { get; set; }
        public Image ActiveBackgroundImage { get; set; }
        public int ActiveImageIndex { get; set; }
        public string ActiveText { get; set; }
        public Color BorderColor { get; set; }
        public int CornerRadius { get; set; }
        public Color DisabledBackColor { get; set; }
        public Color DisabledTextColor { get; set; }
        public Color MarkerColor { get; set; }
        public Corners RoundCorners { get; set; }
        public bool Translate { get; set; } = true;
    }
}
