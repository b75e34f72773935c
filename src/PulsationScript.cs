/*
 * Fades an image's alpha from 1 to 0 over _time seconds and back to 1 over the next _time, looping
 * endlessly while keeping its RGB.
 */
using UnityEngine;
using UnityEngine.UI;

public class PulsationScript : MonoBehaviour
{
    [SerializeField]
    private Image _image;

    [SerializeField]
    private float _time = 0.4f;

    private float _currentTime;

    private Color _color;

    private void Awake()
    {
        // Copied once, so later outside changes to the image's colour are overwritten every frame.
        _color = this._image.color;
    }

    private void Update()
    {
        _currentTime += Time.deltaTime;
        if (_currentTime > _time * 2)
        {
            // Subtracting keeps the leftover time: with 0.4, a time of 0.85 wraps to 0.05.
            _currentTime -= _time * 2;
        }
        if (_currentTime < _time)
        {
            _color.a = Mathf.Lerp(1, 0, _currentTime / _time);
            this._image.color = _color;
        }
        else
        {
            _color.a = Mathf.Lerp(0, 1, (_currentTime - _time) / _time);
            this._image.color = _color;
        }
    }
}
