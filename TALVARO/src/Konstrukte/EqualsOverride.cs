using TALVARO;

namespace OBMENO_HobA_Assistent.Konstrukte
{
    /// <summary>
    /// Vergleicht einen Homogenbereich mit einem anderen: derselbe Datensatz hat denselben
    /// Identifikator und dieselbe eigene Bezeichnung.
    /// </summary>
    public class EqualsOverride
    {
        private readonly SerializationNHBA _nhba;

        public EqualsOverride(SerializationNHBA nhba)
        {
            _nhba = nhba;
        }

        public override bool Equals(object obj)
        {
            SerializationNHBA other = obj as SerializationNHBA;
            if (other == null)
            {
                return false;
            }

            return other.Identifikator == _nhba.Identifikator && other.Bez[0].Own == _nhba.Bez[0].Own;
        }

        public override int GetHashCode()
        {
            return (_nhba.Identifikator + "|" + _nhba.Bez[0].Own).GetHashCode();
        }
    }
}
