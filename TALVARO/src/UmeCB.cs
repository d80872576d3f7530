/*
 * Wraps one ComboBox reference in a property so it can be passed around or stored as an object.
 */
using System.Windows;
using System.Windows.Controls;

namespace TALVARO
{
    public class UmeCB
    {
        private ComboBox _unitCB;
        public ComboBox unitCB
        {
            get { return _unitCB; }
            set { _unitCB = value; }
        }

        public UmeCB() { }

        public UmeCB(ComboBox cb)
        {
            unitCB = cb;
        }
    }
}
