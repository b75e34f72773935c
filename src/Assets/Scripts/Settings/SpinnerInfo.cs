namespace Assets.Scripts.Settings
{
    using System;
    using UnityEngine;

    /// <summary>
    /// Serializable so the list is editable in the inspector. It derives from EventArgs, so an
    /// instance can be an event payload. GetSpinnerInfo returns the first matching Number.
    /// </summary>
    [Serializable]
    public class SpinnerInfo : EventArgs
    {
        /// <summary>
        /// ID
        /// </summary>
        [SerializeField]
        private int _number;
        /// <summary>
        /// Цена спиннера
        /// </summary>
        [SerializeField]
        private int _price;
        /// <summary>
        /// Спрайт спиннера
        /// </summary>
        [SerializeField]
        private string _spriteName;

        /// <summary>
        /// ID
        /// </summary>
        public int Number
        {
            get
            {
                return this._number;
            }
        }
        /// <summary>
        /// Цена спиннера
        /// </summary>
        public int Price
        {
            get
            {
                return this._price;
            }
        }
        /// <summary>
        /// Спрайт спиннера
        /// </summary>
        public string SpriteName
        {
            get
            {
                return this._spriteName;
            }
        }
    }
}
