/*
 * Delegate type that takes no arguments and returns nothing.
 */
namespace MetroFramework.Animation
{
    public delegate void AnimationAction();
}
