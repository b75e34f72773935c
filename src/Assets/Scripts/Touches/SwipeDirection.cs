namespace Assets.Scripts.Touches
{
    /// <summary>
    /// Направление жеста
    /// </summary>
    public enum SwipeDirection
    {
        /// <summary>
        /// Вправо
        /// </summary>
        Right,
        /// <summary>
        /// Влево
        /// </summary>
        Left,
        /// <summary>
        /// Вверх
        /// </summary>
        Up,
        /// <summary>
        /// Вниз
        /// </summary>
        Down
    }
}
