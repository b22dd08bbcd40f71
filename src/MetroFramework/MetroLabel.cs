/*
 * Size and weight choices for label text; Preview's [?] label uses Tall and Bold. A separate
 * namespace adds a Default or Selectable label mode.
 */
using System;
using System.Windows.Forms;
using MetroFramework.Drawing;
using MetroFramework.Components;
using MetroFramework.Interfaces;

namespace MetroFramework
{
    #region Enum

    public enum MetroLabelSize
    {
        Small,
        Medium,
        Tall
    }

    public enum MetroLabelWeight
    {
        Light,
        Regular,
        Bold
    }

    #endregion
}

namespace MetroFramework.Controls
{
    public enum MetroLabelMode
    {
        Default,
        Selectable
    }
}

namespace MetroFramework.Controls
{
    /// <summary>
    /// A label with a font size and weight, whose text takes the colour of its Style when
    /// UseStyleColors is set.
    /// </summary>
    public class MetroLabel : Label, IMetroComponent
    {
        private MetroColorStyle style;
        private bool useStyleColors;
        private MetroLabelSize fontSize = MetroLabelSize.Medium;
        private MetroLabelWeight fontWeight = MetroLabelWeight.Regular;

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
                ForeColor = value ? MetroPaint.GetStyleColor(style) : MetroPaint.ForeColor(Theme);
            }
        }

        public MetroLabelSize FontSize
        {
            get { return fontSize; }
            set { fontSize = value; UpdateFont(); }
        }

        public MetroLabelWeight FontWeight
        {
            get { return fontWeight; }
            set { fontWeight = value; UpdateFont(); }
        }

        private void UpdateFont()
        {
            float size = fontSize == MetroLabelSize.Small ? 8f : fontSize == MetroLabelSize.Medium ? 10f : 14f;
            Font = new System.Drawing.Font(Font.FontFamily, size, fontWeight == MetroLabelWeight.Bold ? System.Drawing.FontStyle.Bold : System.Drawing.FontStyle.Regular);
        }
    }
}
