/*
 * A Windows Forms tooltip that carries a style and a theme.
 */
using System.Windows.Forms;
using MetroFramework.Interfaces;

namespace MetroFramework.Components
{
    public class MetroToolTip : ToolTip, IMetroComponent
    {
        public MetroColorStyle Style { get; set; }

        public MetroThemeStyle Theme { get; set; }

        public MetroStyleManager StyleManager { get; set; }
    }
}
