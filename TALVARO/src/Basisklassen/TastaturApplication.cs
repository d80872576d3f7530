using System.Windows.Forms;
using System.Windows;
using OBMENOTastatur;


namespace TALVARO.Basisklassen
{
    /// <summary>
    /// Opens the TastaturAlpha keyboard window on a Windows Forms TextBox holding inputText, and
    /// passes the edited text back through outputText.
    /// </summary>
    public class TastaturApplication
    {
        

        /// <summary>
        /// inputText wird dem Tastaturfenster übergeben.
        /// outputText kommt vom Tastaturfenster zurück
        /// </summary>
        public string inputText { get; set; }
        public string outputText { get; set; }

        /// <summary>
        /// Hier wird die Tastatur aufgerufen.outputText wird als Ergebnis zurückgegeben.
        /// </summary>
        public void TastaturDef()
        {
            TextBox tb = new TextBox();
            tb.Text = inputText;
            // With a null inputText, outputText is set only when the dialog ends with OK;
            // otherwise it keeps its previous value.
            if (inputText != null)
            {
                tb.Text = inputText;

                TastaturAlpha ta = new TastaturAlpha(tb);
                ta.TopMost = true;
                //Falls Escape gedrückt wird, state = 1
                //Die einzige Möglichkeit,die Tastatur zu schliessen, ohne Textüberschreibung
                //und ohne Ausnahmebehandlung
                if (ta.ShowDialog() != DialogResult.OK)
                {
                    ta.Dispose();
                    outputText = inputText;
                }
                outputText = tb.Text;
                ta.Dispose();
            }
            else
            {
                TastaturAlpha ta = new TastaturAlpha(tb);
                ta.TopMost = true;
                if (ta.ShowDialog() != DialogResult.OK)
                {
                    ta.Dispose();
                }
                else outputText = tb.Text;
                ta.Dispose();

            }

        }
    }
}
