/*
 * Turns the spinner image from swipe-driven speed and tracks the angle travelled. AddSpeed sets or
 * changes speed and direction. Each frame, Update lowers the speed by friction, advances the angle
 * and the distance total, and passes the spin count to SpinsController and the speed to
 * SpeedVisualizer. When speed reaches zero it raises OnSpinnerStopped; GameController reads
 * SpinsCount and Multiplayer there before Reset clears them.
 */
using System;
using Assets.Scripts;
using Assets.Scripts.Audio;
using Assets.Scripts.Rotation;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SpinnerController : MonoBehaviour
{
    [SerializeField] private Image _spinner;
    [SerializeField] private SpinsController _spinsController;
    [SerializeField] private SpeedVisualizer _speedVisualizer;

    private GameSettings _settings;
    /// <summary>
    /// Degrees turned this round, added regardless of direction.
    /// </summary>
    private float _s;
    /// <summary>
    /// At zero or below, the spinner is idle and Update returns at once.
    /// </summary>
    private float _initialSpeed = -1;
    private RotationDirection _rotation;
    private int _prevAudioSpinsCount;

    public event EventHandler OnSpinnerStopped;

    public int SpinsCount
    {
        // Whole turns, truncated: 1000 degrees gives 2.
        get { return (int) (_s/360); }
    }

    public int Multiplayer
    {
        get { return _spinsController.Multiplayer; }
    }

    public void Init(GameSettings settings)
    {
        _settings = settings;
        _spinsController.Init(200, 1, 2);
        UpdateVisual();
    }

    public void UpdateVisual()
    {
        _spinner.sprite =
            Resources.Load<Sprite>("Spinner/" + _settings.GetSpinnerInfo(PlayerProgress.Instance.CurrentSpinner).SpriteName);
    }

    public void Reset()
    {
        _s = 0;
        _initialSpeed = -1;
        _rotation = RotationDirection.None;
        _prevAudioSpinsCount = 0;
        DOTween.To(() => _spinner.transform.localEulerAngles, r => _spinner.transform.localEulerAngles = r, Vector3.zero, 0.15f);
        _spinsController.Reset();
    }

    public void AddSpeed(float speed, RotationDirection rotation)
    {
        // The first swipe of a round sets speed and direction. A later swipe the same way adds
        // speed up to MaxSpeed, and one the other way subtracts speed.
        if (_rotation == RotationDirection.None)
        {
            _initialSpeed = speed;
            _rotation = rotation;
        }
        else if (rotation == _rotation)
        {
            _initialSpeed += speed;
            _initialSpeed = Mathf.Min(_initialSpeed, _settings.MaxSpeed);
        }
        else
        {
            _initialSpeed -= speed;
            if (_initialSpeed < 0)
            {
                // If an opposite swipe overshoots, the remainder becomes speed the other way:
                // speed 5 with an opposite swipe of 8 gives -3, so the speed becomes 3 and the
                // direction is negated.
                _initialSpeed = Mathf.Abs(_initialSpeed);
                _initialSpeed = Mathf.Min(_initialSpeed, _settings.MaxSpeed);
                _rotation = (RotationDirection) (-(int) _rotation);
            }
        }
    }

    private void Update()
    {
        if (_initialSpeed <= 0)
            return;
        // Speed loses FrictionFactor × G per second; once it reaches zero the spin ends and the
        // stop event fires once. The step is the one a frame at 45 fps takes, scaled by the frame
        // time, so a swipe turns the spinner as far at any frame rate.
        float currentSpeed = _initialSpeed - _settings.FrictionFactor*_settings.G*Time.deltaTime;
        float stepS = (currentSpeed/2)*(1 - _settings.FrictionFactor)*_settings.G*Time.deltaTime*45;
        // The direction's integer value sets the sign of the turn, while _s grows by stepS either
        // way.
        _spinner.transform.localEulerAngles += Vector3.forward*stepS*(int) _rotation;
        _s += stepS;

        _initialSpeed = currentSpeed;
        if (_initialSpeed <= 0f)
        {
            _rotation = RotationDirection.None;
            StopSpinner();
            _spinsController.FinishCounting();
        }
        _spinsController.SetSpinsCount(SpinsCount);
        // A spinner sound plays each time the distance passes another 120 degrees, three times per
        // full turn.
        var audioSpinsCount = (int) _s/120;
        if (_prevAudioSpinsCount != audioSpinsCount)
        {
            AudioManager.Instance.PlaySound(SoundType.Spinner);
        }
        _prevAudioSpinsCount = audioSpinsCount;
        // Speed shown is speed × 3.6 as an integer, never below zero.
        _speedVisualizer.UpdateSpeed(Mathf.Max(0, (int) (currentSpeed*3.6)));
    }

    private void StopSpinner()
    {
        if (OnSpinnerStopped != null)
            OnSpinnerStopped(this, EventArgs.Empty);
    }
}
