/*
 * Alignment of form title text: left, center or right.
 */
namespace MetroFramework.Forms
{
    public enum MetroFormTextAlign
    {
        Left,
        Center,
        Right
    }
}
