/*
 * Turns a left-mouse press and release into a swipe event, and the Escape key into a back event. A
 * press records the start point and starts a timer that adds up frame time. On release, a movement
 * of at least 50 pixels is classified by its larger axis and by the screen quarter where it
 * started, then raised as SwipeInfo. Shorter movements are dropped without any event.
 */
namespace Assets.Scripts
{
    using System;
    using Touches;
    using UnityEngine;

    public class TouchController : MonoBehaviour
    {
        private const float _minDistanceToSwipe = 50f;

        public event EventHandler<SwipeInfo> OnSwipe;

        public event EventHandler OnBackButton;

        private Vector3 _initialPosition;

        private bool _touchStart;

        private float _timer;

        private void Update()
        {
            if (_touchStart)
            {
                // Runs before the press check, so the timer starts from zero on the press frame
                // and includes the delta of the release frame.
                _timer += Time.deltaTime;
            }
            if (Input.GetMouseButtonDown(0))
            {
                _initialPosition = Input.mousePosition;
                _touchStart = true;
                _timer = 0;
            }
            if (Input.GetMouseButtonUp(0))
            {
                if (_touchStart)
                {
                    var current = Input.mousePosition;
                    var direction = current - _initialPosition;
                    var length = direction.magnitude;
                    if (length >= _minDistanceToSwipe)
                    {
                        SwipeDirection swipeDirection;
                        // Ties go to horizontal: a move of (60, 60) is classified on the x axis.
                        if (Mathf.Abs(direction.x) >= Mathf.Abs(direction.y))
                        {
                            swipeDirection = _initialPosition.x > current.x ? SwipeDirection.Right : SwipeDirection.Left;
                        }
                        else
                        {
                            swipeDirection = _initialPosition.y > current.y ? SwipeDirection.Down : SwipeDirection.Up;
                        }
                        // Screen.width / 2 is integer division. On a 1080-wide screen a start at x
                        // = 540 is not greater than 540, so it counts as the left half.
                        var quarter = _initialPosition.x > Screen.width / 2 ?
                            (_initialPosition.y > Screen.height / 2 ? ScreenQuarter.TopRight : ScreenQuarter.BottomRight) :
                            (_initialPosition.y > Screen.height / 2 ? ScreenQuarter.TopLeft : ScreenQuarter.BottomLeft);
                        Swipe(swipeDirection, length, _timer, quarter);
                    }
                }
                // Cleared on every release, including short drags, so a release with no recorded
                // press raises nothing.
                _touchStart = false;
            }
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                BackButtonClick();
            }
        }

        private void Swipe(SwipeDirection direction, float distance, float time, ScreenQuarter quarter)
        {
            if (OnSwipe != null)
            {
                OnSwipe(this, new SwipeInfo(direction, distance, time, quarter));
            }
        }

        private void BackButtonClick()
        {
            if (OnBackButton != null)
            {
                OnBackButton(this, EventArgs.Empty);
            }
        }
    }
}
