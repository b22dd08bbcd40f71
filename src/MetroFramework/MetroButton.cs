/*
 * Size and weight choices for button text, given in the same Light/Regular/Bold and
 * Small/Medium/Tall pattern as the other controls.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using MetroFramework.Drawing;
using MetroFramework.Components;
using MetroFramework.Interfaces;

namespace MetroFramework
{
    #region Enum

    public enum MetroButtonWeight
    {
        Light,
        Regular,
        Bold
    }

    public enum MetroButtonSize
    {
        Small,
        Medium,
        Tall
    }

    #endregion
}
