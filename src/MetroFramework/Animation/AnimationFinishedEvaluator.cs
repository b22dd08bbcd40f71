/*
 * Delegate type that takes no arguments and returns a bool.
 */
namespace MetroFramework.Animation
{
    public delegate bool AnimationFinishedEvaluator();
}
