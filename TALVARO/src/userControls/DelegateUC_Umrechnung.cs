using System;
using System.Windows.Controls;

namespace TALVARO.userControls
{
   
    /// <summary>
    /// Übergibt die letzte Texteingabe - Anstoß beim GotFocus(abgesetzt vom "TextChanged" beim Merkmal
    /// Letzte Texteingabe kommt von OBMENO_WPF_Template_start
    /// </summary>
    public delegate void EqualTextDelegateUCum(UserControl_Umrechnung ctrlum,String s1, String s2, String s3);
    /// <summary>
    /// Folgeaktion: die durch den GotFocus initialisierten Einstellungen im Merkmal sollen wieder verschwinden,
    /// Die Checkbox soll für alle Zeilen im Merkmal wieder sichtbar sein
    /// </summary>
    public delegate void ReturnMeDelegateUCum(UserControl_Umrechnung ctrlum);
}
