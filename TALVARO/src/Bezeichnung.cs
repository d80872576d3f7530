namespace TALVARO
{
    /// <summary>
    /// Bezeichnung eines Homogenbereichs: aus dem LV und die eigene.
    /// </summary>
    public class Bezeichnung
    {
        public string LV { get; set; }
        public string Own { get; set; }

        public Bezeichnung(string lv, string own)
        {
            LV = lv;
            Own = own;
        }

        /// <summary>
        /// Needed by XmlSerializer when loading.
        /// </summary>
        public Bezeichnung()
        {
        }
    }
}
