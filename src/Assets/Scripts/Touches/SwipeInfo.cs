/*
 * Event payload with a swipe's direction, its starting screen quarter, its pixel distance and its
 * duration in seconds. The properties can only be set through the constructor.
 */
namespace Assets.Scripts.Touches
{
    using System;

    public class SwipeInfo : EventArgs
    {
        public SwipeInfo(SwipeDirection direction, float distance, float time, ScreenQuarter quarter)
        {
            Distance = distance;
            Direction = direction;
            Time = time;
            Quarter = quarter;
        }

        public SwipeDirection Direction { get; private set; }

        public ScreenQuarter Quarter { get; private set; }

        public float Distance { get; private set; }

        public float Time { get; private set; }
    }
}
