/*
 * Wraps one path string in a property, set through the constructor or the setter;
 * SerializationNHBA keeps a list of these.
 */
namespace TALVARO
{
    public class Impath
    {
        private string _imipath;
        public Impath()
        {
        }

        public string Imipath
        {
            get { return _imipath; }
            set { _imipath = value; }
        }

        public Impath(string imp)
        {
            Imipath = imp;
        }

    }
}
