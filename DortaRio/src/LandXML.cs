namespace DortaRio
{
    /// <summary>
    /// Inhalt der Datei Land.xml im Parameterverzeichnis
    /// </summary>
    public class LandXML
    {
        public string Code { get; set; }
    }
}
