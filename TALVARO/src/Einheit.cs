namespace TALVARO
{
    /// <summary>
    /// Einheit, Preis, Währung und Arbeiten eines Homogenbereichs.
    /// </summary>
    public class Einheit
    {
        public string Un { get; set; }
        public string Unprice { get; set; }
        public string Uncurrency { get; set; }
        public string Rema { get; set; }

        public Einheit(string un, string unprice, string uncurrency, string rema)
        {
            Un = un;
            Unprice = unprice;
            Uncurrency = uncurrency;
            Rema = rema;
        }

        /// <summary>
        /// Needed by XmlSerializer when loading.
        /// </summary>
        public Einheit()
        {
        }
    }
}
