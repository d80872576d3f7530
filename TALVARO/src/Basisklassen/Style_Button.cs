/*
 * Supplies WPF styling objects for buttons: a Border style with rounded corners and three gradient
 * brushes. Each public property reads through its setter_ method, which fills the private backing
 * field in place and returns that same instance, so all readers share one object per property.
 * Assigning a property replaces the backing field, and the next read builds on the assigned
 * object.
 */
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media;

namespace TALVARO.Basisklassen
{
    public class Style_Button
    {
        /// <summary>
        /// Starts empty; setter_style_Border fills it on the first read of style.
        /// </summary>
        private Style _style = new Style();
        public Style style
        {
            get
            {
                // Reading style returns the stored instance after adding the CornerRadius setter
                // to it once; a style assigned through the setter is extended the same way.
                return setter_style_Border();
            }
            set
            {
                _style = value;
            }
        }

        /// <summary>
        /// Changes the style only while it is unsealed and has no CornerRadius setter yet, so
        /// repeated reads keep a single setter; WPF does not allow changes to a sealed style, which
        /// is why it is returned untouched.
        /// </summary>
        public Style setter_style_Border()
        {
            // A style that already has the setter, or is sealed because it is in use, is
            // returned as it is.
            if (_style.IsSealed || _style.Setters.OfType<Setter>().Any(x => x.Property == Border.CornerRadiusProperty))
            {
                return _style;
            }
            // The CornerRadius setter belongs to Border, so the style targets Border elements, and
            // a radius of 5 applies to all four corners.
            _style.TargetType = typeof(Border);
            _style.Setters.Add(new Setter(Border.CornerRadiusProperty, new CornerRadius(5)));
            return _style;
        }



        /// <summary>
        /// Gradient - Button-edge
        /// </summary>
        private LinearGradientBrush _linGradBrush_button = new LinearGradientBrush();
        public LinearGradientBrush linGradBrush_button
        {
            get
            {
                return setter_LinearGradientBrush_button();
            }
            set
            {
                _linGradBrush_button = value;
            }
        }
        /// <summary>
        /// Each call sets the diagonal from the top-left (0,0) to the bottom-right (1,1) corner and
        /// appends two stops to the existing collection, so after two reads of linGradBrush_button
        /// the brush holds four stops.
        /// </summary>
        public LinearGradientBrush setter_LinearGradientBrush_button()
        {
            _linGradBrush_button.StartPoint = new Point(0, 0);
            _linGradBrush_button.EndPoint = new Point(1, 1);

            GradientStop lgStop = new GradientStop();
            lgStop.Color = System.Windows.Media.Colors.Magenta;
            lgStop.Offset = 0.0;
            _linGradBrush_button.GradientStops.Add(lgStop);

            GradientStop lgStopTwo = new GradientStop();
            lgStopTwo.Color = System.Windows.Media.Colors.LightGreen;
            // From offset 0.6 to the end the brush stays LightGreen, since no later stop follows.
            lgStopTwo.Offset = 0.6;
            _linGradBrush_button.GradientStops.Add(lgStopTwo);

            return _linGradBrush_button;
        }


        /// <summary>
        /// Gradient - for MessageBox textbox
        /// </summary>
        private LinearGradientBrush _linGradBrush_textbox = new LinearGradientBrush();
        public LinearGradientBrush linGradBrush_textbox
        {
            get
            {
                return setter_LinearGradientBrush_textbox();
            }
            set
            {
                _linGradBrush_textbox = value;
            }
        }
        public LinearGradientBrush setter_LinearGradientBrush_textbox()
        {
            _linGradBrush_textbox.StartPoint = new Point(0, 0);
            _linGradBrush_textbox.EndPoint = new Point(1, 1);
            GradientStop lgStop = new GradientStop();
            lgStop.Color = System.Windows.Media.Colors.Aquamarine;
            // A first stop at offset 0.5 keeps the first half of the diagonal plain Aquamarine
            // before it blends to CornflowerBlue at 1.0.
            lgStop.Offset = 0.5;
            _linGradBrush_textbox.GradientStops.Add(lgStop);
            GradientStop lgStopTwo = new GradientStop();
            lgStopTwo.Color = System.Windows.Media.Colors.CornflowerBlue;
            lgStopTwo.Offset = 1.0;
            _linGradBrush_textbox.GradientStops.Add(lgStopTwo);

            return _linGradBrush_textbox;
        }


        /// <summary>
        /// Gradient - for OBMENO-Button
        /// </summary>
        private LinearGradientBrush _linGradBrush_button_obmeno = new LinearGradientBrush();
        public LinearGradientBrush linGradBrush_button_obmeno
        {
            get
            {
                return setter_LinearGradientBrush_button_obmeno();
            }
            set
            {
                _linGradBrush_button_obmeno = value;
            }
        }
        public LinearGradientBrush setter_LinearGradientBrush_button_obmeno()
        {
            // Start and end share x = 0.5, so the gradient runs vertically from top to bottom.
            _linGradBrush_button_obmeno.StartPoint = new Point(0.5, 0);
            _linGradBrush_button_obmeno.EndPoint = new Point(0.5, 1);
            GradientStop lgStop = new GradientStop();
            lgStop.Color = System.Windows.Media.Colors.White;
            lgStop.Offset = 0.5;
            _linGradBrush_button_obmeno.GradientStops.Add(lgStop);
            GradientStop lgStopTwo = new GradientStop();
            // The colour is parsed from a hex ARGB string by ColorConverter and cast to Color.
            lgStopTwo.Color = (Color)ColorConverter.ConvertFromString("#FFA7A7A7");
            lgStopTwo.Offset = 1.0;
            _linGradBrush_button_obmeno.GradientStops.Add(lgStopTwo);

            return _linGradBrush_button_obmeno;
        }
    }
}
