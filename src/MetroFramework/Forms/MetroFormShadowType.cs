/*
 * Form shadow kinds; Preview sets AeroShadow on its form.
 */
using System.Drawing.Drawing2D;

namespace MetroFramework.Forms
{
    public enum MetroFormShadowType
    {
        None,
        Flat,
        DropShadow,
        SystemShadow,
        AeroShadow
    }
}
