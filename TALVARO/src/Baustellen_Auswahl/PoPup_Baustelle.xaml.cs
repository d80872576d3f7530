/*
 * Lets the user pick a construction site from the folder names under the current sites root and
 * returns the choice through Baustelle and a dialog result. Selection changes update Baustelle and
 * itemOldBaustelle and rebuild a code-made item style that paints the selected entry gold.
 * NeueBaustelle adds a name to the list, creates that site's folder under the deleted root and
 * closes the window.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Media;
using TALVARO.Basisklassen;

namespace TALVARO.Baustellen_Auswahl
{
    /// <summary>
    /// Interaktionslogik für PoPup_Baustelle.xaml
    /// </summary>
    public partial class PoPup_Baustelle : Window
    {

      

        #region PROP_Baustelle
        private string _Baustelle;

        public string itemOldBaustelle { get; set; }

        public string Baustelle
        {
            get
            {
                return _Baustelle;
            }

            set
            {
                _Baustelle = value;
            }
        }
        #endregion

        private string rootDir = @"C:\obmeno-pilot-data\current\Baustelle";
        private string rootDirDelete = @"C:\obmeno-pilot-data\deleted\Baustelle";

        public PoPup_Baustelle()
        {
            

            InitializeComponent();
            // Starts as empty rather than null, so a caller that reads Baustelle after a cancel
            // with no selection gets an empty string.
            Baustelle = string.Empty;
            // Names are listed in the order Directory.GetDirectories returns them, which is not
            // guaranteed to be sorted.
            string[] baustellen = GetBaustellen();
            foreach (string baustelle in baustellen)
            {
                LBX_bau.Items.Add(baustelle);
            }

            if (itemOldBaustelle != null)
            {
                LBX_bau.SelectedItem = itemOldBaustelle;
                styleListBoxItem();
            }
        }

        


        /// <summary>
        /// Builds a fresh style on every call: a rounded Border around a ContentPresenter, and a
        /// trigger that turns the Border gold while IsSelected is true. A null focus visual is also
        /// set, so no dotted focus rectangle appears.
        /// </summary>
        public void styleListBoxItem()
        {
            Style itemStyle = new Style(typeof(ListBoxItem));

            ControlTemplate template = new ControlTemplate(typeof(ListBoxItem));
            FrameworkElementFactory elementFactory = new FrameworkElementFactory(typeof(Border));
            elementFactory.Name = "Border";
            elementFactory.SetValue(Border.CornerRadiusProperty, new CornerRadius(5));
            elementFactory.SetValue(Border.PaddingProperty, new Thickness(2));
            elementFactory.SetValue(Border.SnapsToDevicePixelsProperty, true);
            elementFactory.SetValue(Border.HorizontalAlignmentProperty, HorizontalAlignment.Stretch);
            elementFactory.AppendChild(new FrameworkElementFactory(typeof(ContentPresenter)));
            template.VisualTree = elementFactory;
            Trigger trigger = new Trigger();
            trigger.Property = ListBoxItem.IsSelectedProperty;
            trigger.Value = true;
            Setter bgSetter = new Setter();
            // TargetName must match the factory name set above, or the trigger cannot find the
            // Border.
            bgSetter.TargetName = "Border";
            bgSetter.Property = Border.BackgroundProperty;
            bgSetter.Value = new SolidColorBrush(Colors.Gold);
            trigger.Setters.Add(bgSetter);
            template.Triggers.Add(trigger);
            Setter templateSetter = new Setter();
            templateSetter.Property = ListBoxItem.TemplateProperty;
            templateSetter.Value = template;
            Setter focusVisualStyle = new Setter();
            focusVisualStyle.Property = ListBoxItem.FocusVisualStyleProperty;
            focusVisualStyle.Value = null;
            itemStyle.Setters.Add(templateSetter);
            itemStyle.Setters.Add(focusVisualStyle);
            LBX_bau.ItemContainerStyle = itemStyle;
        }
        private void acceptButton_Click(Object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        public void LBX_bau_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {      
            // SelectedIndex is -1 when nothing is selected, and SelectedItem would then be null.
            if (LBX_bau.SelectedIndex != -1)
            {         
                Baustelle = LBX_bau.SelectedItem.ToString();
                itemOldBaustelle = LBX_bau.SelectedItem as string;
                styleListBoxItem();
            }
        }

        public void NeueBaustelle(string neuebaustelle)
        {          
            LBX_bau.Items.Add(neuebaustelle);
            // CreateDirectory creates every missing level, including the site folder itself, and
            // does nothing if the path already exists.
            Directory.CreateDirectory(Path.Combine(rootDirDelete, neuebaustelle, "Deleted-Homogenbereiche"));
            this.Close();
        }

        public string[] GetBaustellen()
        {
            // Throws DirectoryNotFoundException if the root folder is missing. Only the last path
            // segment of each directory is kept.
            string[] directories = Directory.GetDirectories(rootDir);
            string[] baustellen = new string[directories.Length];
            int i = 0;
            foreach (string dir in directories)
            {
                baustellen[i++] = Path.GetFileName(dir);
            }
            return baustellen;
        }

        private void btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }

        private void btn_OK_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void picOBMENO_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Clicking the logo cancels. Setting DialogResult closes the window when it was opened
            // with ShowDialog.
            this.DialogResult = false;
        }

        private void lbl_Kopf_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            this.DragMove();
        }
    }
}
