/*
 * Shows the country selection, prints its code when the user confirms with OK, then opens the flag
 * list for that dialog and prints the country the list ends with.
 */
using System;
using System.Windows.Forms;
using DortaRio;

namespace Beispiel
{
    /// <summary>
    /// Zeigt die Länderauswahl und danach die Flaggenliste für das gewählte Land.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();

            FRM_Sprache laenderauswahl = new FRM_Sprache();
            if (laenderauswahl.ShowDialog() == DialogResult.OK)
            {
                Console.WriteLine("Länderauswahl: " + laenderauswahl.Code);
            }

            // Gets the dialog itself even after Cancel, so the list starts from the dialog's
            // current country; mittel gives 48 by 42 pixel flags, as the tests check.
            FRM_Flaggen flaggen = new FRM_Flaggen(laenderauswahl, true, new System.Drawing.Point(100, 100), FRM_Flaggen.Bildformate.mittel);
            flaggen.ShowDialog();
            Console.WriteLine("Flaggenliste: " + flaggen.neueLaendereinstellung.Code);
        }
    }
}
