/*
 * Form border choice: either no border or a single fixed border.
 */
namespace MetroFramework.Forms
{
    public enum MetroFormBorderStyle
    {
        None,
        FixedSingle
    }
}
