/*
 * Writes an integer speed into a text label; SpinnerController calls it on every frame while the
 * spinner has speed.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Scripts
{
    public class SpeedVisualizer : MonoBehaviour
    {
        [SerializeField] private Text _text;

        public void UpdateSpeed(int speed)
        {
            _text.text = speed.ToString();
        }
    }
}
