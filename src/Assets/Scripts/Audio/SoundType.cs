namespace Assets.Scripts.Audio
{
    /// <summary>
    /// Типы звука
    /// </summary>
    public enum SoundType
    {
        /// <summary>
        /// Звук нажатия на кнопку
        /// </summary>
        Button,
        /// <summary>
        /// Звук кручения спиннера
        /// </summary>
        Spinner,
        /// <summary>
        /// Звук открытия и закрытия магазина
        /// </summary>
        Popup,
    }
}
