using System.Windows.Controls;

namespace TALVARO
{
    /// <summary>
    /// Übergabe vom DataGridCell Zu Beginn mit der rechten Maustaste auf xml - Datei oder
    /// am Ende, wenn ein neuer Eintrag (eine neue Bearbeitung) eingetragen wird.
    /// </summary>
    public delegate void UpDateDataGridSerialize(DataGridCell dgcell);
}
