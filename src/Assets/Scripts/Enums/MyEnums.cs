/*
 * Named values that scripts share for input gestures, lane-switch direction and game speed levels.
 */
namespace Assets._2DSpaceShooterExample.CompleteProject.SS_Scripts.Enums
{
    public enum Gesture
    {
        None = 0,
        Tap,
        SwipeRight,
        SwipeLeft
    }

    public enum Direction
    {
        Right,
        Left
    }

    public enum GameSpeedState
    {
        Normal,
        Fast,
        Faster
    }   
}
