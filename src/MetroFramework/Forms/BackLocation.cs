/*
 * The four corners where a form's background image can be placed.
 */
using System.Windows.Forms;
using Timer = System.Windows.Forms.Timer;

namespace MetroFramework.Forms
{
    public enum BackLocation
    {
        TopLeft,
        TopRight,
        BottomLeft,
        BottomRight
    }
}
