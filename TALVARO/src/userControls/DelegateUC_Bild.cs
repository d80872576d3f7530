/*
 * Declares a delegate type whose handlers receive a UserControl_Bild.
 */
using System.Windows.Controls;

namespace TALVARO.userControls
{
    public delegate void ReturnBildDelete(UserControl_Bild ctrl);
}
