/*
 * Code-behind for a dialog window in which each button click adds a new UserControl_Aushub_add to
 * ITC_popub_aushub, wired to Controller.AushubAddController. OK and Cancel end the dialog through
 * DialogResult. The header label drags the window, and the picture closes it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using TALVARO.Basisklassen;
using TALVARO.external_windows;
using TALVARO.userControls;

namespace TALVARO.external_windows
{
    /// <summary>
    /// Interaktionslogik für Popup_Aushub.xaml
    /// </summary>
    public partial class PopUp_Aushub : Window
    {
       
        public PopUp_Aushub()
        {
            InitializeComponent();
        }

        private void BUT_aushub_Click(object sender, RoutedEventArgs e)
        {
            // Each click replaces the instance held in Controller.AushubUserControlAdd, so that
            // shared field refers only to the most recently added control.
            Controller.AushubUserControlAdd = new UserControl_Aushub_add();
            Controller.AushubUserControlAdd.aushubAddDelegate = new AushubAddDelegate(Controller.AushubAddController);
            ITC_popub_aushub.Items.Add(Controller.AushubUserControlAdd);
            (Application.Current.MainWindow as MainWindow).m_clOBMENOTemplate.TXT_work.Text = "hier";
            

        }
        #region Schliessen

  private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Setting DialogResult closes a window opened with ShowDialog, which then returns
            // false.
            this.DialogResult = false;
            
        }

        #endregion

        #region Ändern

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;

        }

        #endregion

        #region Image Popup schliessen

        private void picOBMENO_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Close leaves DialogResult unset, so ShowDialog returns false, the same result as
            // Cancel.
            this.Close();
        }

        #endregion

        #region Popup bewegen

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // DragMove requires the left mouse button to be pressed, which this event ensures.
            this.DragMove();
        }

        #endregion

      
        
    }
}
