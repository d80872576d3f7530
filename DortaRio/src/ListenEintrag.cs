namespace DortaRio
{
    /// <summary>
    /// Ein Control der Übersetzungsliste von UebersetzteAlles
    /// </summary>
    public class ListenEintrag
    {
        public bool Uebersetzen { get; set; }

        public bool ToolTip { get; set; }
    }
}
