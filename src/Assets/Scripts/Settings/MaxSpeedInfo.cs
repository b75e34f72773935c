namespace Assets.Scripts.Settings
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Maximum-speed upgrade row, edited only in the inspector and read-only at runtime.
    /// GetSpeedInfo returns the first row with a matching Level, so levels should be unique.
    /// </summary>
    [Serializable]
    public class MaxSpeedInfo
    {
        /// <summary>
        /// Уровень
        /// </summary>
        [SerializeField]
        private int _level;
        /// <summary>
        /// Цена улучшения
        /// </summary>
        [SerializeField]
        private int _price;
        /// <summary>
        /// Увеличение максимальной скорости, %
        /// </summary>
        [SerializeField]
        private float _increaseCount;

        /// <summary>
        /// Уровень
        /// </summary>
        public int Level
        {
            get
            {
                return this._level;
            }
        }
        /// <summary>
        /// Цена улучшения
        /// </summary>
        public int Price
        {
            get
            {
                return this._price;
            }
        }
        /// <summary>
        /// Увеличение максимальной скорости, %
        /// </summary>
        public float IncreaseCount
        {
            get
            {
                return this._increaseCount;
            }
        }
    }
}
