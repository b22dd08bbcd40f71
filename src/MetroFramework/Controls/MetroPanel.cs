using System.Windows.Forms;
using MetroFramework.Drawing;
using MetroFramework.Interfaces;
using MetroFramework.Components;


namespace MetroFramework.Controls
{
    /// <summary>
    /// A panel with a style and a theme; the scroll-bar settings are kept as set.
    /// </summary>
    public class MetroPanel : Panel, IMetroComponent
    {
        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public MetroStyleManager StyleManager { get; set; }

        public bool HorizontalScrollbarBarColor { get; set; }

        public bool HorizontalScrollbarHighlightOnWheel { get; set; }

        public int HorizontalScrollbarSize { get; set; }

        public bool VerticalScrollbarBarColor { get; set; }

        public bool VerticalScrollbarHighlightOnWheel { get; set; }

        public int VerticalScrollbarSize { get; set; }
    }
}
