namespace Assets.Scripts.Settings
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Swipe-count upgrade row, found by Level through GetSpinsCountInfo. Its fields are set only
    /// in the inspector, with no setters.
    /// </summary>
    [Serializable]
    public class SpinsCountInfo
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
    }
}
