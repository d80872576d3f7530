namespace TALVARO
{
    /// <summary>
    /// Ein Umrechnungsfaktor: Zahl, Einheit und Text.
    /// </summary>
    public class Umrechnungsfaktoren
    {
        public string Umz { get; set; }
        public string Ume { get; set; }
        public string Umt { get; set; }

        public Umrechnungsfaktoren(string umz, string ume, string umt)
        {
            Umz = umz;
            Ume = ume;
            Umt = umt;
        }

        /// <summary>
        /// Needed by XmlSerializer when loading.
        /// </summary>
        public Umrechnungsfaktoren()
        {
        }
    }
}
