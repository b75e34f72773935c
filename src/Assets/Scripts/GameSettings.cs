/*
 * Holds the spinner tuning values set in the Unity inspector and the shop catalogues of spinners
 * and upgrades. Friction, speed, max speed and try count are read from PlayerPrefs, with the
 * inspector value as the fallback until a setter has stored one. Their setters clamp the input and
 * save at once. MinSpeed lives only in its field and is never persisted. The lookup methods search
 * the catalogue lists by number or level and return null when nothing matches.
 */
namespace Assets.Scripts
{
    using System.Collections.Generic;
    using System.Linq;
    using Settings;
    using UnityEngine;

    public class GameSettings : MonoBehaviour
    {
        /// <summary>
        /// PlayerPrefs key. If it is renamed, values saved under the old key are no longer found,
        /// and the getter falls back to the inspector default.
        /// </summary>
        private const string _frictionFactorKey = "FrictionFactor";

        private const string _speedKey = "SpeedKey";

        private const string _maxSpeedKey = "MaxSpeedKey";

        private const string _tryNumberKey = "TryNumber";

        [Header("Коэффициент трения")]
        [SerializeField]
        private float _frictionFactor = 0.9f;

        [Header("Минимальня скорость, придаваемая спиннеру")]
        [SerializeField]
        private float _minSpeed = 10f;

        [Header("Скорость, придаваемая спиннеру")]
        [SerializeField]
        private float _speed = 30f;

        [Header("Максимальная скорость, которую может развивать спиннер")]
        [SerializeField]
        private float _maxSpeed = 50f;

        [Header("Количество попыток")]
        [SerializeField]
        private int _numberOfTry = 5;

        [Space(10)]
        [Header("Ускорение свободного падения")]
        [SerializeField]
        public float G = 9.81f;

        [Header("Самый быстрый свайп")]
        [SerializeField]
        public float MinSwipeTime = 0.1f;

        [Header("Доступные спиннеры")]
        [Space(10)]
        [SerializeField]
        private List<SpinnerInfo> _spinners = new List<SpinnerInfo>();

        [Header("Доступные улучшения по скорости")]
        [SerializeField]
        private List<MaxSpeedInfo> _speeds = new List<MaxSpeedInfo>();

        [Header("Доступные улучшения по трению")]
        [SerializeField]
        private List<FrictionInfo> _frictions = new List<FrictionInfo>();

        [Header("Доступные улучшения количества свайпов")]
        [SerializeField]
        private List<SpinsCountInfo> _spinsCount = new List<SpinsCountInfo>();

        /// <summary>
        /// Коэффициент трения
        /// </summary>
        public float FrictionFactor
        {
            get
            {
                return PlayerPrefs.GetFloat(GameSettings._frictionFactorKey, this._frictionFactor);
            }

            set
            {
                // Clamps to the range 0.01 to 0.99: for example, 1.5 is stored as 0.99 and -2 as
                // 0.01.
                PlayerPrefs.SetFloat(GameSettings._frictionFactorKey, Mathf.Min(0.99f, Mathf.Max(0.01f, value)));
                // Writes prefs to storage right away instead of waiting for the application to
                // quit.
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// Минимальня скорость, придаваемая спиннеру
        /// </summary>
        public float MinSpeed
        {
            get
            {
                return this._minSpeed;
            }

            set
            {
                // Kept only in memory and not written to PlayerPrefs, unlike the other tuning
                // properties.
                this._minSpeed = Mathf.Max(0.01f, value);
            }
        }

        /// <summary>
        /// Скорость, придаваемая спиннеру
        /// </summary>
        public float Speed
        {
            get
            {
                return PlayerPrefs.GetFloat(GameSettings._speedKey, this._speed);
            }

            set
            {
                // Only a lower bound is enforced here; nothing relates the stored value to
                // MaxSpeed.
                PlayerPrefs.SetFloat(GameSettings._speedKey, Mathf.Max(0.01f, value));
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// Максимальная скорость, которую может развивать спиннер
        /// </summary>
        public float MaxSpeed
        {
            get
            {
                return PlayerPrefs.GetFloat(GameSettings._maxSpeedKey, this._maxSpeed);
            }

            set
            {
                PlayerPrefs.SetFloat(GameSettings._maxSpeedKey, Mathf.Max(0.01f, value));
                PlayerPrefs.Save();
            }
        }

        /// <summary>
        /// Количество попыток
        /// </summary>
        public int TryNumber
        {
            get
            {
                // Falls back to the inspector count; the setter never stores less than 1, so 0 or
                // negative input becomes 1.
                return PlayerPrefs.GetInt(GameSettings._tryNumberKey, this._numberOfTry);
            }

            set
            {
                PlayerPrefs.SetInt(GameSettings._tryNumberKey, Mathf.Max(1, value));
                PlayerPrefs.Save();
            }
        }

        public List<SpinnerInfo> GetSpinners()
        {
            // Returns the live list, so any change a caller makes alters the catalogue itself.
            return this._spinners;
        }

        public SpinnerInfo GetSpinnerInfo(int id)
        {
            // Matches on Number. With duplicate numbers the first entry wins, and null is returned
            // when none matches.
            return this._spinners.FirstOrDefault(s => s.Number == id);
        }

        public MaxSpeedInfo GetSpeedInfo(int level)
        {
            return this._speeds.FirstOrDefault(s => s.Level == level);
        }

        public FrictionInfo GetFrictionInfo(int level)
        {
            return this._frictions.FirstOrDefault(s => s.Level == level);
        }

        public SpinsCountInfo GetSpinsCountInfo(int level)
        {
            return this._spinsCount.FirstOrDefault(s => s.Level == level);
        }
    }
}
