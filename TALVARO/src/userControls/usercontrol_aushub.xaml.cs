/*
 * Code-behind for a WPF user control with a checkbox; the constructor only loads the XAML-defined
 * layout through InitializeComponent.
 */
using System.Windows;
using System.Windows.Controls;

namespace TALVARO.userControls
{   
    public partial class UserControl_Aushub : UserControl 
    {
        public UserControl_Aushub()
        {
            InitializeComponent();
        }

        private void CHX_aushub_Checked(object sender, RoutedEventArgs e)
        {
            
        }

        private void CHX_aushub_Unchecked(object sender, RoutedEventArgs e)
        {
         
        }
    }
}
