namespace TALVARO
{
    /// <summary>
    /// Ein Umrechnungsfaktor mit der Zahl als double, für den Vergleich beim Speichern.
    /// </summary>
    public class Umrechfaktor_double
    {
        public double umzd { get; set; }
        public string ume { get; set; }
        public string umt { get; set; }

        public Umrechfaktor_double(double umzd, string ume, string umt)
        {
            this.umzd = umzd;
            this.ume = ume;
            this.umt = umt;
        }
    }
}
