/*
 * Size and weight choices for tile text, following the shared Small/Medium/Tall and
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
    
    public enum MetroTileTextSize
    {
        Small,
        Medium,
        Tall
    }

    public enum MetroTileTextWeight
    {
        Light,
        Regular,
        Bold
    }
    #endregion
}

namespace MetroFramework.Controls
{
    /// <summary>
    /// A flat button filled with the colour of its Style.
    /// </summary>
    public class MetroTile : Button, IMetroComponent
    {
        private MetroColorStyle style;

        public MetroTile()
        {
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            Style = MetroColorStyle.Blue;
        }

        public Control ActiveControl { get; set; }

        public System.Drawing.ContentAlignment TileImageAlign { get; set; }

        public bool UseSelectable { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public MetroStyleManager StyleManager { get; set; }

        public MetroColorStyle Style
        {
            get { return style; }
            set
            {
                style = value;
                BackColor = MetroPaint.GetStyleColor(value);
                ForeColor = System.Drawing.Color.White;
            }
        }
    }
}
