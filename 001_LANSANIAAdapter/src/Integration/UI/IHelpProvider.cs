namespace LANSANIA.Adapter.Integration.UI
{
    /// <summary>
    /// An disigner interface that provides help file and help link for
    /// the property pages.
    /// </summary>
    public interface IHelpProvider
    {
        /// <summary>
        /// Gets the help file for the property pages.
        /// </summary>
        string GetHelpFile { get;}
        /// <summary>
        /// Gets the help link or ID for the property pages.
        /// </summary>
        string GetHelpLink { get;}
    }
}
