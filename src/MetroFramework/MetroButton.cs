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

namespace MetroFramework.Controls
{
    /// <summary>
    /// A flat button; a highlighted one gets a border in the colour of its Style.
    /// </summary>
    public class MetroButton : Button, IMetroComponent
    {
        private MetroColorStyle style;
        private bool highlight;

        public MetroButton()
        {
            FlatStyle = FlatStyle.Flat;
            Highlight = false;
        }

        public bool UseSelectable { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public MetroStyleManager StyleManager { get; set; }

        public MetroColorStyle Style
        {
            get { return style; }
            set { style = value; Highlight = highlight; }
        }

        public bool Highlight
        {
            get { return highlight; }
            set
            {
                highlight = value;
                FlatAppearance.BorderSize = value ? 2 : 1;
                FlatAppearance.BorderColor = value ? MetroPaint.GetStyleColor(style) : MetroPaint.ForeColor(Theme);
            }
        }
    }
}
