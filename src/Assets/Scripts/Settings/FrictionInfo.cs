using System;
using UnityEngine;

namespace Assets.Scripts.Settings
{
    /// <summary>
    /// One purchasable friction level, filled in from serialized settings; the properties are
    /// read-only.
    /// </summary>
    [Serializable]
    public class FrictionInfo
    {
        [SerializeField]
        private int _level;
        [SerializeField]
        private int _price;
        [SerializeField]
        private float _increaseCount;

        public int Level
        {
            get { return _level; }
        }

        public int Price
        {
            get { return _price; }
        }

        public float IncreaseCount
        {
            get { return _increaseCount; }
        }
    }
}
