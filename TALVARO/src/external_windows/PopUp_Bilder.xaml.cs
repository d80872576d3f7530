/*
 * Shows every image listed in a SerializationNHBA record as a thumbnail, loading each file from
 * that record's Bilder folder for its site.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using TALVARO.Basisklassen;
using TALVARO.userControls;
using OBMENOMessageBoxen;
using System.Windows.Input;

namespace TALVARO.external_windows
{
    /// <summary>
    /// Interaktionslogik für PopUp_Bilder.xaml
    /// </summary>
    public partial class PopUp_Bilder
    {
        public PopUp_Bilder(SerializationNHBA picture_DGdeSerHBA)
        {
            InitializeComponent();

            // Each entry becomes one Image, 190 wide, with its aspect kept by Uniform stretch and
            // its file name as the tooltip.
            foreach (Impath imPath in picture_DGdeSerHBA.Bild)
            {
                Image image = new Image();
                BitmapImage bImage = new BitmapImage();
                // UriSource may only be set between BeginInit and EndInit. The folder path is
                // rooted, so the combined path forms the absolute file Uri that Uri requires. If
                // Imipath is itself rooted, Path.Combine uses it alone.
                bImage.BeginInit();
                bImage.UriSource = new Uri(Path.Combine(Basisklassen.Controller.GetHomogenbereichBilderPath(picture_DGdeSerHBA.CurrentBaustelle, picture_DGdeSerHBA.FolderName), imPath.Imipath));
                bImage.EndInit();
                image.Source = bImage;
                image.Stretch = System.Windows.Media.Stretch.Uniform;
                image.ToolTip = imPath.Imipath;
                LV_popup_bilder.Items.Add(image);
                image.Width = 190;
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
            // Closing without a DialogResult makes ShowDialog return false.
            Close();
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
