using System.Windows.Controls;

namespace TALVARO.Basisklassen
{
    /// <summary>
    /// Benutzerdefinierte Klasse mit "set" und "get" auf Texbox
    /// </summary>
    internal class TexBoCla
    {
        /// <summary>
        /// Wraps a single WPF TextBox reference; it stays null when the parameterless constructor
        /// is used.
        /// </summary>
        private TextBox _tbox;
        public TextBox tbox
        {
            get
            {
                return _tbox;
            }
            set
            {
                _tbox = value;
            }
        }


        public TexBoCla() { }
        public TexBoCla(TextBox tb)
        {
            tbox = tb;
        }

    }
}
