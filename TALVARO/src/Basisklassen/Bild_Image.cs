/*
 * Wraps a System.Drawing.Image so that a WPF binding can observe it. The picture setter stores the
 * image and then raises PropertyChanged with the name "picture". The constructor assigns through
 * that setter.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using System.ComponentModel;
using System.Drawing;

namespace TALVARO.Basisklassen
{
    public class Bild_Image : INotifyPropertyChanged
    {


        #region Eigenschaften

        private System.Drawing.Image _picture;
        public System.Drawing.Image picture
            {
            get { return _picture; }
            // The event is raised on every set, even when the same image is assigned again, so
            // bound targets refresh each time.
            set { _picture = value; OnPropertyChanged(new PropertyChangedEventArgs("picture")); }
            }

        #endregion

        #region Propertychange event

        /// <summary>
        /// Fehlerbehandlung bei datenbindung
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
        protected void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            // With no handler attached the event is null, and the raise is skipped.
            if (PropertyChanged != null)
                PropertyChanged(this, e);

        }

        #endregion

        public Bild_Image(System.Drawing.Image pict)
            {
            this.picture = pict;
            }
        }

    }
