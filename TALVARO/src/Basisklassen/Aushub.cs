/*
 * Models one excavation entry as a text with a checked flag, and lets each instance hold a list of
 * further entries of the same type. Collection_Aushub refills that list with three fixed entries
 * whose flags are derived from the owning instance's own flag.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TALVARO.Basisklassen
{
    public class Aushub
    {
        #region PROP_isChecked
        private bool _isChecked;

        public bool isChecked
        {
            get 
            { 
                return _isChecked; 
            }
            set 
            { 
                _isChecked = value;              
            }
        }
        #endregion
        #region PROP_Eintrag
        private string _Eintrag;

        public string Eintrag
        {
            get 
            { 
                return _Eintrag; 
            }
            set 
            { 
                _Eintrag = value;
            }
        }
        #endregion
 #region ListAushub
        /// <summary>
        /// Each instance starts with its own empty list, so entries created by Collection_Aushub
        /// carry empty lists of their own rather than sharing the parent's.
        /// </summary>
        private List<Aushub> listAushub = new List<Aushub>();

        #region Methoden

        /// <summary>
        /// Standard-Konstruktor
        /// </summary>
        public Aushub()
        {
        }
        public Aushub(bool isChecked, string eintrag)
        {
            this.isChecked = isChecked;
            Eintrag = eintrag;
        }


        #endregion
        public List<Aushub> ListAushub
        {
            get { return listAushub; }
            set { listAushub = value; }
        }
        #endregion
        #region Methoden
        /// <summary>
        /// Clears first, so repeated calls always leave exactly three entries. The first and third
        /// entries take the inverse of this instance's flag and the second takes it unchanged: with
        /// isChecked false the result is lösen true, laden false, einbauen true.
        /// </summary>
        public void Collection_Aushub()
        {
            listAushub.Clear();
            listAushub.Add(new Aushub(!isChecked, "lösen"));
            listAushub.Add(new Aushub(isChecked, "laden"));
            listAushub.Add(new Aushub(!isChecked, "einbauen"));
        }
        #endregion

    }
}
