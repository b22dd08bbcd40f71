/*
 * Colour styles that the Mediator names: Orange for its own look, Blue for the preview tooltip and
 * Red for the armed Reset tile. Default takes the colour of Blue.
 */
namespace MetroFramework
{
    public enum MetroColorStyle
    {
        Default,
        Blue,
        Orange,
        Red
    }
}
