/*
 * Stateless helpers that read a SwipeInfo. One maps its direction and starting quarter to a
 * rotation sense. The other gives the half-screen span that its distance can be compared against.
 */
namespace Assets.Scripts.Touches
{
    using Rotation;
    using UnityEngine;

    public class TouchesUtils
    {
        public static RotationDirection GetRotationFromSwipe(SwipeInfo info)
        {
            switch (info.Quarter)
            {
                case ScreenQuarter.BottomLeft:
                // Any quarter value not listed falls through to the bottom-left rule.
                default:
                    return (info.Direction == SwipeDirection.Up || info.Direction == SwipeDirection.Right ? RotationDirection.Counter_Clockwise : RotationDirection.Clockwise);
                case ScreenQuarter.BottomRight:
                    return (info.Direction == SwipeDirection.Down || info.Direction == SwipeDirection.Right ? RotationDirection.Counter_Clockwise : RotationDirection.Clockwise);
                case ScreenQuarter.TopLeft:
                    return (info.Direction == SwipeDirection.Up || info.Direction == SwipeDirection.Left ? RotationDirection.Counter_Clockwise : RotationDirection.Clockwise);
                case ScreenQuarter.TopRight:
                    return (info.Direction == SwipeDirection.Down || info.Direction == SwipeDirection.Left ? RotationDirection.Counter_Clockwise : RotationDirection.Clockwise);
            }
        }

        public static int MaxDistanceForSwipe(SwipeInfo info)
        {
            // Integer half of the screen width for horizontal swipes and half of the height for
            // vertical ones. For example, a 1080-wide screen gives 540.
            return (info.Direction == SwipeDirection.Left || info.Direction == SwipeDirection.Right ? Screen.width / 2 : Screen.height / 2);
        }
    }
}
