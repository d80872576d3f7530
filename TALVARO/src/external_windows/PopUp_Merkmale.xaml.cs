/*
 * Lists the Feature text of each entry in a SerializationNHBA record's Merk collection, in
 * collection order, in a list box. The buttons close the window with a dialog result, and the
 * header label drags it.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using TALVARO.Basisklassen;
using TALVARO.userControls;
using OBMENOMessageBoxen;
using System.Windows.Input;

namespace TALVARO.external_windows
{
    /// <summary>
    /// Interaktionslogik für PopUp_Merkmale.xaml
    /// </summary>
    public partial class PopUp_Merkmale
    {
        public PopUp_Merkmale(SerializationNHBA merkmale_DGdeSerHBA)
        {
            InitializeComponent();

            // Merk must be non-null, and an empty collection leaves the list box empty.
            foreach (Merkmal merkmal in merkmale_DGdeSerHBA.Merk)
            {
                LB_popup_merkmale.Items.Add(merkmal.Feature);
            }           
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
            // Close leaves DialogResult unset, so ShowDialog returns false here, the same as
            // cancel.
            Close();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
