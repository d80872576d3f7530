namespace TALVARO
{
    public class Merkmal
    {
        public string Feature { get; set; }

        public Merkmal(string feature)
        {
            Feature = feature;
        }

        /// <summary>
        /// Needed by XmlSerializer when loading.
        /// </summary>
        public Merkmal()
        {
        }
    }
}
