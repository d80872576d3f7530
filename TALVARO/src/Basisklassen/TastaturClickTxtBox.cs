using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace TALVARO.Basisklassen
{
    /// <summary>
    /// Attaches an on-screen keyboard to four text fields of the start window, opened by a right
    /// click.
    /// </summary>
    public class TastaturClickTxtBox
    {
        public CommandBinding combnd { get; set; }

        //Instanziieren, um eine outputText der Klasse zu erhalten
        TastaturApplication keybord;

        /// <summary>
        /// Open Keybord,if click on this TextBox
        /// </summary>
        public void ClickTxtBoxComBnd()
        {
            //Instanziieren
            combnd = new CommandBinding();
            // ApplicationCommands.Properties serves only as the command the right-click gesture
            // raises; combnd_Executed handles it.
            combnd.Command = ApplicationCommands.Properties;
            combnd.Executed += combnd_Executed;

            //Verwendung der "InputBindings.Add(auf der rechten MAus - Taste)"
            MouseGesture mouseGetsture = new MouseGesture(MouseAction.RightClick);
            InputBinding iniBind = new InputBinding(ApplicationCommands.Properties,mouseGetsture);
            

            // The same binding instances are shared by all four text boxes; sender tells which box
            // was clicked.
            Controller.m_WPF_TemplateStart.TXT_lv.InputBindings.Add(iniBind);
            Controller.m_WPF_TemplateStart.TXT_lv.CommandBindings.Add(combnd);

            Controller.m_WPF_TemplateStart.TXT_own.InputBindings.Add(iniBind);
            Controller.m_WPF_TemplateStart.TXT_own.CommandBindings.Add(combnd);

            Controller.m_WPF_TemplateStart.TXT_preis.InputBindings.Add(iniBind);
            Controller.m_WPF_TemplateStart.TXT_preis.CommandBindings.Add(combnd);

            Controller.m_WPF_TemplateStart.TXT_work.InputBindings.Add(iniBind);
            Controller.m_WPF_TemplateStart.TXT_work.CommandBindings.Add(combnd);
        }
        
        /// <summary>
        /// Hier eigentlicher Aufruf der Tastatur
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void combnd_Executed(object sender, ExecutedRoutedEventArgs e)
        {
            keybord = new TastaturApplication();
            //Falls StoryBorder schon sichtbar ist(bedeutet:es handelt sich um die txt_own-Textbox und diese ist initial verdeckt und erst sichtbar sobald!!!! vom User
            //was wirklich eingegeben wurde
            if (Controller.m_WPF_TemplateStart.storyBorder != null)
            {
                //GotFocus wird getriggert über Rechtsklick  (GotFocus wäre's initial bei einem LinksKlick)
                Controller.m_WPF_TemplateStart.TXT_own_GotFocus(sender, e);
            }

            // Only the TextBoxes registered above carry combnd, so sender is always one of them.
            TextBox tb = (TextBox)sender;
            keybord.inputText = tb.Text;
            keybord.TastaturDef();
            // Runs after the keyboard closes, since ShowDialog blocks until then.
            tb.Text = keybord.outputText;
            //Hier für eine erneute Bedienung wieder den alten Event löschen und den neuen setzen
            combnd.Executed -= combnd_Executed;
            combnd.Executed += combnd_Executed;
        }  
    }
}
