namespace Assets.Scripts.Touches
{
    /// <summary>
    /// Квадрант экрана
    /// </summary>
    public enum ScreenQuarter
    {
        /// <summary>
        /// Нижний левый
        /// </summary>
        BottomLeft,
        /// <summary>
        /// Нижний правый
        /// </summary>
        BottomRight,
        /// <summary>
        /// Верхний левый
        /// </summary>
        TopLeft,
        /// <summary>
        /// Верхний правый
        /// </summary>
        TopRight,
    }
}
