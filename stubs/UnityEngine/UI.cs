// Stand-in for the Unity engine's UI components and events: only the members the scripts use.
// A host's click reaches them through Host.Click.
using System;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        private UnityAction _listeners;

        public void AddListener(UnityAction call) => _listeners += call;

        public void Invoke() => _listeners?.Invoke();
    }

    public class UnityEvent<T0>
    {
        private UnityAction<T0> _listeners;

        public void AddListener(UnityAction<T0> call) => _listeners += call;

        public void Invoke(T0 arg0) => _listeners?.Invoke(arg0);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
        [SerializeField] private float _fillAmount = 1;

        public float fillAmount
        {
            get => _fillAmount;
            set => _fillAmount = Math.Clamp(value, 0f, 1f);
        }
    }

    public class Text : Component
    {
        public string text = string.Empty;
        public Color color = Color.white;
    }

    public class Button : Component
    {
        public bool interactable = true;

        public UnityEvent onClick { get; } = new UnityEvent();
    }

    public class Toggle : Component
    {
        public bool interactable = true;
        [SerializeField] private bool _isOn;

        public UnityEvent<bool> onValueChanged { get; } = new UnityEvent<bool>();

        /// <summary>
        /// A changed value raises onValueChanged.
        /// </summary>
        public bool isOn
        {
            get => _isOn;
            set
            {
                if (_isOn == value)
                    return;
                _isOn = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// The engine's social platform, which the Google Play Games platform implements.
    /// </summary>
    public interface ISocialPlatform
    {
    }
}
