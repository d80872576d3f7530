/*
 * Holds a single TextBox reference, set through the constructor or the property; it stays null
 * when the empty constructor is used.
 */
using System.Windows;
using System.Windows.Controls;

namespace TALVARO
{
    public class UmzTB
    {
        private TextBox _zahlTB;
        public TextBox zahlTB
        {
            get { return _zahlTB; }
            set { _zahlTB = value; }
        }

        public UmzTB() { }

        public UmzTB(TextBox tb)
        {
            zahlTB = tb;
        }
    }
}
