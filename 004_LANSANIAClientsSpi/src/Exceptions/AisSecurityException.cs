namespace LANSANIA.Clients.Spi.Exceptions
{
    /// <summary>
    /// Ошибки в подсистеме безопасности
    /// </summary>
    [System.Serializable]
    public class AisSecurityException : AisException
    {
        /// <summary>
        /// Создает экземпляр <see cref="AisSecurityException"/>
        /// </summary>
        public AisSecurityException() { }

        /// <summary>
        /// Создает экземпляр <see cref="AisSecurityException"/>
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        public AisSecurityException(string message) : base(message) { }

        /// <summary>
        /// Создает экземпляр <see cref="AisSecurityException"/>
        /// </summary>
        /// <param name="innerException">Вызвавшая исключение ошибка</param>
        public AisSecurityException(System.Exception innerException) : base("", innerException) { }

        /// <summary>
        /// Создает экземпляр <see cref="AisSecurityException"/>
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        /// <param name="innerException">Вызвавшая исключение ошибка</param>
        public AisSecurityException(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
