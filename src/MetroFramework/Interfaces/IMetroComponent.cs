/*
 * Style, theme and style manager properties shared by styled components.
 */
using MetroFramework.Components;

namespace MetroFramework.Interfaces
{
    public interface IMetroComponent
    {
        MetroColorStyle Style { get; set; }
        MetroThemeStyle Theme { get; set; }
        MetroStyleManager StyleManager { get; set; }
    }
}
