/*
 * Declares a delegate taking a UserControl_Aushub_add and a string.
 */
using System;
using System.Windows.Controls;

namespace TALVARO.userControls
{
    public delegate void AushubAddDelegate(UserControl_Aushub_add ctrl, String s);

}
