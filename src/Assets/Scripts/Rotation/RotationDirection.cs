namespace Assets.Scripts.Rotation
{
    /// <summary>
    /// Направление вращения
    /// </summary>
    public enum RotationDirection
    {
        /// <summary>
        /// Не определено
        /// </summary>
        None,
        /// <summary>
        /// По часовой
        /// </summary>
        Clockwise = 1,
        /// <summary>
        /// Против часовой
        /// </summary>
        Counter_Clockwise = -1,
    }
}
