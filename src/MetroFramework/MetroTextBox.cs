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

namespace MetroFramework.Controls
{
    /// <summary>
    /// A text box whose text takes the colour of its Style when UseStyleColors is set.
    /// </summary>
    public class MetroTextBox : TextBox, IMetroComponent
    {
        private MetroColorStyle style;
        private bool useStyleColors;

        public MetroTextBox()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        public bool UseSelectable { get; set; }

        public bool UseCustomForeColor { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public MetroStyleManager StyleManager { get; set; }

        public MetroColorStyle Style
        {
            get { return style; }
            set { style = value; UseStyleColors = useStyleColors; }
        }

        public bool UseStyleColors
        {
            get { return useStyleColors; }
            set
            {
                useStyleColors = value;
                if (value)
                {
                    ForeColor = MetroPaint.GetStyleColor(style);
                }
                else if (!UseCustomForeColor)
                {
                    ForeColor = MetroPaint.ForeColor(Theme);
                }
            }
        }
    }
}
