/*
 * Code-behind for a WPF input panel with two text boxes and a combo box, which hands its values
 * back to the owning code through two delegate fields. When Controller.IsToughpadStatic is set, a
 * left click on either text box raises the Properties command, which opens an on-screen keyboard
 * that edits that box's text. The focus handlers clear fixed placeholder texts. The two button
 * handlers call the delegates, which the owner must assign beforehand or the clicks have no
 * effect.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using TALVARO.Basisklassen;
using System.ComponentModel;

namespace TALVARO.userControls
{   
    /// <summary>
    /// Interaktionslogik für UserControl_Umrechnung.xaml
    /// </summary>
    public partial class UserControl_Umrechnung : UserControl, INotifyPropertyChanged
    {
        // deklaration delegates
        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// This binding is shared by both text boxes and is created only on the touch path, so it
        /// stays null otherwise.
        /// </summary>
        public CommandBinding combnd { get; set; }
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        /// <summary>
        /// This delegate is called with this control when uc_BUT_um is clicked.
        /// </summary>
        public ReturnMeDelegateUCum returnMeDelegateUM = null;
        /// <summary>
        /// This delegate receives this control plus the texts of uc_TB_umz, uc_CB_ume and
        /// uc_TB_umt, in that order.
        /// </summary>
        public EqualTextDelegateUCum equalTextDelegateUCum = null;

        public UserControl_Umrechnung()
        {
            InitializeComponent();
            ucUmToughPad();
        }

        //auf ToughPad sollen touchscreenfähige Textbox angezeigt werden
        public void ucUmToughPad()
        {
            // This is called from the constructor after InitializeComponent, because the bindings
            // need the named text boxes to exist already.
            if (Controller.IsToughpadStatic) ucUmClickTxtComBnd();
        }

        private void ucUmClickTxtComBnd()
        {
            combnd = new CommandBinding();
            combnd.Command = ApplicationCommands.Properties;
            combnd.Executed += new ExecutedRoutedEventHandler(combnd_Executed);
            MouseGesture mgOne = new MouseGesture(MouseAction.LeftClick);
            // One input binding and one command binding are added to both boxes, so a left click
            // in either box raises the same command with that box as sender.
            InputBinding ipbnd = new InputBinding(ApplicationCommands.Properties, mgOne);

            uc_TB_umt.InputBindings.Add(ipbnd);
            uc_TB_umt.CommandBindings.Add(combnd);
            uc_TB_umz.InputBindings.Add(ipbnd);
            uc_TB_umz.CommandBindings.Add(combnd);
        }

        void combnd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            //aufruf der command bindings content
            TastaturApplication Tastatur = new TALVARO.Basisklassen.TastaturApplication();
            // The cast relies on the command binding being attached only to text boxes.
            TextBox textBox = (TextBox)sender;
            // The keyboard starts from the current text, and its outputText replaces the box's
            // text after TastaturDef returns.
            Tastatur.inputText = textBox.Text;
            Tastatur.TastaturDef();
            textBox.Text = Tastatur.outputText;

            //Hanlder bei klick außerhalb des Textbox und dann ein weiteren in die Textbox büschen
            combnd.Executed -= new ExecutedRoutedEventHandler(combnd_Executed);
            // Removing and re-adding the same handler leaves exactly one subscription on the
            // shared binding.
            combnd.Executed += new ExecutedRoutedEventHandler(combnd_Executed); 
        }
        private void uc_BUT_um_Click(object sender, RoutedEventArgs e)
        {

            if (this.returnMeDelegateUM != null)
                this.returnMeDelegateUM(this);
        }

        private void uc_BUT_um_OK_Click(object sender, RoutedEventArgs e)
        {
            if (this.equalTextDelegateUCum != null)
                this.equalTextDelegateUCum(this, uc_TB_umz.Text, uc_CB_ume.Text, uc_TB_umt.Text);
        }

        private void uc_TB_umt_GotFocus(object sender, RoutedEventArgs e)
        {
            // Wenn Standardtext drin steht, dann weßen, sonst in Ruhe lassen
            if (uc_TB_umt.Text == "z.B. Rohdicht, verdichtet")
            {
                // Only the exact placeholder string is cleared, so text the user typed is kept;
                // the text colour is then set to black.
                uc_TB_umt.Text = "";
                uc_TB_umt.Foreground = new SolidColorBrush(Colors.Black);
            }
        }

        private void uc_TB_umz_GotFocus(object sender, RoutedEventArgs e)
        {
            // Wenn Standardtext drin steht, dann weßen, sonst in Ruhe lassen
            if (uc_TB_umz.Text == "z.B. 2.4")
            {
                // This follows the same rule as uc_TB_umt, but with its own placeholder text.
                uc_TB_umz.Text = "";
                uc_TB_umz.Foreground = new SolidColorBrush(Colors.Black);
            }
        }
    }
}
