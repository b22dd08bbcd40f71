/*
 * Weight and size choices for text box text; here the weight enum is declared before the size
 * enum.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Drawing;
using MetroFramework.Components;
using MetroFramework.Interfaces;
using System.Diagnostics.CodeAnalysis;

using Padding = System.Windows.Forms.Padding;

namespace MetroFramework
{
    #region Enum
    
    public enum MetroTextBoxWeight
    {
        Light,
        Regular,
        Bold
    }

    public enum MetroTextBoxSize
    {
        Small,
        Medium,
        Tall
    }

    #endregion
}
