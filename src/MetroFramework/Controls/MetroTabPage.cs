/*
 * A tab page with a style and a theme; the scroll-bar settings are kept as set.
 */
using System.Windows.Forms;
using MetroFramework.Components;
using MetroFramework.Interfaces;

namespace MetroFramework.Controls
{
    public class MetroTabPage : TabPage, IMetroComponent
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
