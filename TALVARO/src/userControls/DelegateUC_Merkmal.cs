/*
 * Declares two delegate types with identical signatures, each taking a UserControl_Merkmal.
 */
using System.Windows.Controls;

namespace TALVARO.userControls
{
    public delegate void ReturnClickDelegate(UserControl_Merkmal ctrl);
    public delegate void ReturnMeDelegate(UserControl_Merkmal ctrl);
}
