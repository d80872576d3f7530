/*
 * Keeps two TextBoxes and a ComboBox together as one unit; the empty constructor leaves all three
 * null.
 */
using System.Windows;
using System.Windows.Controls;

namespace TALVARO
{
    public class Umfa
    {
        public TextBox TBumfaz { get; set; }
        public ComboBox CBumfae { get; set; }
        public TextBox TBumfat { get; set; }

        public Umfa(TextBox tbz, ComboBox cbe, TextBox tbt)
        {
            TBumfaz = tbz;
            CBumfae = cbe;
            TBumfat = tbt;
        }

        public Umfa() { }
    }
}
