namespace LANSANIA.Clients.Spi.Exceptions
{
    /// <summary>
    /// Исключение, возникающее по случаю попытки загрузить
    /// отсуствующую или указанную некорректно сборку
    /// </summary>
    [System.Serializable]
    public class AisInvalidAssemblyException : AisInstallationException
    {
        /// <summary>
        /// Создает экземпляр <see cref="AisInvalidAssemblyException"/>
        /// </summary>
        public AisInvalidAssemblyException() { }

        /// <summary>
        /// Создает экземпляр <see cref="AisInvalidAssemblyException"/>
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        public AisInvalidAssemblyException(string message) : base(message) { }

        /// <summary>
        /// Создает экземпляр <see cref="AisInvalidAssemblyException"/>
        /// </summary>
        /// <param name="innerException">Вызвавшая исключение ошибка</param>
        public AisInvalidAssemblyException(System.Exception innerException) : base("", innerException) { }

        /// <summary>
        /// Создает экземпляр <see cref="AisInvalidAssemblyException"/>
        /// </summary>
        /// <param name="message">Сообщение об ошибке</param>
        /// <param name="innerException">Вызвавшая исключение ошибка</param>
        public AisInvalidAssemblyException(string message, System.Exception innerException) : base(message, innerException) { }
    }
}
