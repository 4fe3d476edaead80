namespace LANSANIA.Adapter.Integration.UI
{
    /// <summary>
    /// To be implemented by any classes which can have <see cref="PropertyPage"/>
    /// associated with it for configuration.
    /// </summary>
    public interface IPropertyPageContext
    {
        /// <summary>
        /// The property page associated with this instance to edit configuration
        /// elements.
        /// </summary>
        PropertyPage PropertyPage { get; set; }
    }
}
