using System;
using System.Windows.Controls;

namespace TALVARO.userControls
{
    /// <summary>
    /// Aushubart - globale Delegate,welche in UC_Startposition (class)/constructor
    /// gesendet wird,in den UC_Merkmal.
    /// Hier im OBMENO_WPF_Template_Start-constructor existiert die Funktion,um den neuen
    /// TxtSynonym-Wert an den UC_Merkmal(class)-constructor als "this._ctrl" zu senden.
    /// </summary>
    public delegate void AushubTXT_workDelegate(string st);
    /// <summary>
    /// Optionales Option-Feld im Merkmal-Datagrid setzt das Delegate
    /// </summary>
    public delegate void EqualTextDelegate(UserControl_Merkmal ctrl, string s);
   
}
