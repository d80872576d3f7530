using System.Windows;
using System.Windows.Controls;

namespace TALVARO.userControls
{
    /// <summary>
    /// Interaktionslogik für UserControl_Merkmal.xaml
    /// </summary>
    public partial class UserControl_Merkmal : UserControl
    {
        public ReturnMeDelegate returnMeDelegate = null;
        /// <summary>
        /// Not called by the control: the page confirms new features itself (ConfirmMerkList), and
        /// a second confirmation would drop them as duplicates.
        /// </summary>
        public EqualTextDelegate equalTextDelegate = null;
        public ReturnClickDelegate returnClickDelegate = null;

        public UserControl_Merkmal()
        {
            InitializeComponent();
        }

        private void uc_BUT_Merk_Click(object sender, RoutedEventArgs e)
        {
            // Hosts that never set the delegate get no callback.
            if (this.returnMeDelegate != null)
                this.returnMeDelegate(this);
        }
    }
}
