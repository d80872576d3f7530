/*
 * Holds one overview row for a Homogenbereich as settable properties, filled by one constructor
 * that copies its twelve arguments in parameter order.
 */
namespace TALVARO
{
    /// <summary>
    /// Eine Zeile der Übersicht (DataGrid DG), ein Homogenbereich.
    /// </summary>
    public class DGEntries
    {
        public string dgtc_lv { get; set; }
        public string dgtc_own { get; set; }
        public string dgtc_ein { get; set; }
        /// <summary>
        /// Price and currency stay strings, with no parsing or check, so any text or null is kept
        /// as is.
        /// </summary>
        public string dgtc_preis { get; set; }
        public string dgtc_waehrung { get; set; }
        public int dgtc_calc { get; set; }
        public int dgtc_merk { get; set; }
        public int dgtc_bild { get; set; }
        /// <summary>
        /// The three path forms are stored as given; the constructor derives none from another, so
        /// the caller must keep them consistent.
        /// </summary>
        public string dgtc_path { get; set; }
        public string dgtc_path_withoutExtension { get; set; }
        public string dgtc_path_homogenbereich_folder { get; set; }
        public string dgtc_currentBaustelle { get; set; }

        /// <summary>
        /// Each parameter goes to the property in the same position. No value is checked, so null
        /// or empty arguments reach the row unchanged.
        /// </summary>
        public DGEntries(string lv, string own, string ein, string preis, string waehrung, int calc, int merk, int bild,
            string path, string pathWithoutExtension, string pathHomogenbereichFolder, string currentBaustelle)
        {
            dgtc_lv = lv;
            dgtc_own = own;
            dgtc_ein = ein;
            dgtc_preis = preis;
            dgtc_waehrung = waehrung;
            dgtc_calc = calc;
            dgtc_merk = merk;
            dgtc_bild = bild;
            dgtc_path = path;
            dgtc_path_withoutExtension = pathWithoutExtension;
            dgtc_path_homogenbereich_folder = pathHomogenbereichFolder;
            dgtc_currentBaustelle = currentBaustelle;
        }
    }
}
