namespace LANSANIA.Clients.Spi.Exceptions
{
    /// <summary>
    /// Ошибки, связанные с утратой/невозможностью использования
    /// пользовательского пароля доступа к Spi
    /// </summary>
    [System.Serializable]
    public class AisPasswordException : AisSecurityException
    {
        /// <summary>
        /// Создает экземпляр <see cref="AisPasswordException"/>
        /// </summary>
        public AisPasswordException() { }

        /// <summary>
        /// Создает экземпляр <see cref="AisPasswordException"/>
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        public AisPasswordException(string message) : base(message) { }

        /// <summary>
        /// Создает экземпляр <see cref="AisPasswordException"/>
        /// </summary>
        /// <param name="innerException">Вызвавшая исключение ошибка</param>
        public AisPasswordException(System.Exception innerException) : base("", innerException) { }

        /// <summary>
        /// Создает экземпляр <see cref="AisPasswordException"/>
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        /// <param name="innerException">Вызвавшая исключение ошибка</param>
        public AisPasswordException(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
