namespace LANSANIA.Clients.Spi.Exceptions
{
    /// <summary>
    /// Базовый класс для всех исключений AIS
    /// </summary>
    [System.Serializable]
    public class AisException : System.Exception
    {
        /// <summary>
        /// Создает экземпляр <see cref="AisException"/>
        /// </summary>
        public AisException() { }

        /// <summary>
        /// Создает экземпляр <see cref="AisException"/>
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        public AisException(string message) : base(message) { }

        /// <summary>
        /// Создает экземпляр <see cref="AisException"/>
        /// </summary>
        /// <param name="innerException">Вызвавшая исключение ошибка</param>
        public AisException(System.Exception innerException) : base("", innerException) { }

        /// <summary>
        /// Создает экземпляр <see cref="AisException"/>
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        /// <param name="innerException">Вызвавшая исключение ошибка</param>
        public AisException(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
