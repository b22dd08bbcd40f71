/*
 * Size and weight choices for tab control text, using the same three sizes and three weights as
 * the other controls.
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

    public enum MetroTabControlSize
    {
        Small,
        Medium,
        Tall
    }

    public enum MetroTabControlWeight
    {
        Light,
        Regular,
        Bold     
    }

    #endregion
}

namespace MetroFramework.Controls
{
    public class MetroTabControl : TabControl, IMetroComponent
    {
        public bool UseSelectable { get; set; }

        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public MetroStyleManager StyleManager { get; set; }
    }
}
