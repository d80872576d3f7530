/*
 * Shows one image large and offers to delete it, closing itself with a dialog result from its
 * buttons.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TALVARO.userControls;
using TALVARO.Basisklassen;
using System.Windows.Input;

namespace TALVARO.external_windows
{
    /// <summary>
    /// Interaktionslogik für PopUp_Bild_groß.xaml
    /// </summary>
    public partial class PopUp_Bild_groß
    {
        public PopUpBildGross ConnectToUcBild = null;
        public TALVARO.userControls.ReturnBildDelete returnBildDeleteGross = null;
        public TALVARO.userControls.UserControl_Bild userBild = null;
        
        public PopUp_Bild_groß()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Deletion is handed to a new UserControl_Bild whose returnBildDelete delegate is bound to
        /// BildDelete on Controller.m_WPF_TemplateStart, so that reference must be set before the
        /// click. The dialog then closes with false whatever the delete did.
        /// </summary>
        public void BUT_delete_Bild_gross_Click(object sender, RoutedEventArgs e)
        {
            userBild = new UserControl_Bild();
            userBild.returnBildDelete = new ReturnBildDelete(Controller.m_WPF_TemplateStart.BildDelete);
            userBild.But_ucUC_Bild_delete_gross_Click(sender, e);
            this.DialogResult = false;
        }

        private void acceptButton_Click(Object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Closes without a DialogResult, so ShowDialog then reports false.
            Close();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
