using System.Windows;
using System.Windows.Controls;

namespace TALVARO.userControls
{
    /// <summary>
    /// Interaktionslogik für UserControl_Bild.xaml
    /// </summary>
    public partial class UserControl_Bild : UserControl
    {
        public ReturnBildDelete returnBildDelete = null;

        public UserControl_Bild()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The delete button of PopUp_Bild_groß goes through here to the page's BildDelete.
        /// </summary>
        public void But_ucUC_Bild_delete_gross_Click(object sender, RoutedEventArgs e)
        {
            if (this.returnBildDelete != null)
                this.returnBildDelete(this);
        }
    }
}
