/*
 * Code-behind of an add control that only loads its XAML and offers a delegate field, null until
 * the owner sets it.
 */
using System.Windows.Controls;

namespace TALVARO.userControls
{
    /// <summary>
    /// Interaktionslogik für UserControl_Aushub_add.xaml
    /// </summary>
    public partial class UserControl_Aushub_add : UserControl
    {
        public AushubAddDelegate aushubAddDelegate = null;

        public UserControl_Aushub_add()
        {
            InitializeComponent();
        }
    }
}
