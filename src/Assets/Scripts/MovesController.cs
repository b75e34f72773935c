/*
 * Counts the swipes left in a round and shows that count in a label. Every change goes through the
 * MovesCount setter, which refreshes the text. SpendMove raises OnMovesEnd when the count reaches
 * zero.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
    public class MovesController : MonoBehaviour
    {
        public event EventHandler OnMovesEnd;
        [SerializeField] private Text _movesCountLabel;
        
        private int _movesCount;
        public int MovesCount 
        {
            get { return _movesCount; }
            private set
            {
                _movesCount = value;
                UpdateLabel();
            }
        }

        private void UpdateLabel()
        {
            // Zero shows "DONE!" instead of a number, both after the last swipe and when InitMoves
            // is given zero.
            if (MovesCount == 0)
            {
                _movesCountLabel.text = "DONE!";
            }
            else
            {
                _movesCountLabel.text = "SWIPES LEFT: " + MovesCount;
            }
        }

        public void InitMoves(int count)
        {
            MovesCount = count;
        }

        public void SpendMove()
        {
            MovesCount--;
            // The equality test fires the event once, on the step from 1 to 0; further calls go
            // below zero without firing again.
            if (MovesCount == 0)
            {
                MovesEnd();
            }
        }

        private void MovesEnd()
        {
            if (OnMovesEnd != null)
                OnMovesEnd(this, EventArgs.Empty);
        }

        public void Show()
        {
            _movesCountLabel.gameObject.SetActive(true);
        }
        
        public void Hide()
        {
            _movesCountLabel.gameObject.SetActive(false);
        }
    }
}
