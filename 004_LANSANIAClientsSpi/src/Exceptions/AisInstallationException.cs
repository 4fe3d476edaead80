namespace LANSANIA.Clients.Spi.Exceptions
{
    /// <summary>
    /// Ошибка связанная с установкой системы
    /// </summary>
    [System.Serializable]
    public class AisInstallationException : AisException
    {
        /// <summary>
        /// Создает экземпляр <see cref="AisInstallationException"/>
        /// </summary>
        public AisInstallationException() { }

        /// <summary>
        /// Создает экземпляр <see cref="AisInstallationException"/>
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        public AisInstallationException(string message) : base(message) { }

        /// <summary>
        /// Создает экземпляр <see cref="AisInstallationException"/>
        /// </summary>
        /// <param name="innerException">Вызвавшая исключение ошибка</param>
        public AisInstallationException(System.Exception innerException) : base("", innerException) { }

        /// <summary>
        /// Создает экземпляр <see cref="AisInstallationException"/>
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        /// <param name="innerException">Вызвавшая исключение ошибка</param>
        public AisInstallationException(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
