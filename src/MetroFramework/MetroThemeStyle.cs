/*
 * Theme choices; Preview uses Dark for itself and Light for its tooltip.
 */
namespace MetroFramework
{
    public enum MetroThemeStyle
    {
        Default,
        Light,
        Dark
    }
}
