using System;
using System.Windows.Controls;

namespace TALVARO.external_windows
{
    /// <summary>
    /// Zum Aufruf einer Instanz vom Fenster "Window_Bild",hier in "OBMENO_WPF_Template_Start"
    /// geschieht das.
    /// HINWEIS: die Delegate-Situation ermöglicht den "wandernden Zugang"(Central wandert) vom Merkmal aus
    /// quer rüber in "Window_Bild".
    /// </summary>
    public delegate void PopUpBildGross();
}
