/*
 * Size and weight choices for progress bar text, following the shared Small/Medium/Tall and
 * Light/Regular/Bold pattern.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Drawing;
using MetroFramework.Components;
using MetroFramework.Interfaces;

namespace MetroFramework
{
    #region Enum
    
    public enum MetroProgressBarSize
    {
        Small,
        Medium,
        Tall
    }

    public enum MetroProgressBarWeight
    {
        Light,
        Regular,
        Bold
    }
    #endregion
}
