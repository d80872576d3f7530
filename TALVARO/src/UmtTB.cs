/*
 * Wraps one TextBox reference in a property; the parameterless constructor leaves it null until
 * assigned.
 */
using System.Windows;
using System.Windows.Controls;

namespace TALVARO
{
    public class UmtTB
    {
        private TextBox _textTB;
        public TextBox textTB
        {
            get { return _textTB; }
            set { _textTB = value; }
        }

        public UmtTB() { }

        public UmtTB(TextBox tb)
        {
            textTB = tb;
        }
    }
}
