/*
 * Taskbar edge, with Unknown set to -1 so Left starts at 0.
 */
namespace MetroFramework.Native
{
    public enum TaskbarPosition
    {
        Unknown = -1,
        Left,
        Top,
        Right,
        Bottom
    }
}
