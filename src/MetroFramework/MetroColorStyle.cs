/*
 * Colour styles that the Mediator names: Orange for its own look, Blue for the preview tooltip and
 * Red for the armed Reset tile.
 */
namespace MetroFramework
{
    public enum MetroColorStyle
    {
        Blue,
        Orange,
        Red
    }
}
