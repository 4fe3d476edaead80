namespace LANSANIA.Transformation
{
    /// <summary>
    /// IExpressionFiltercriteria defines an object that holds code for filtercriteria in transformations
    /// </summary>
    public interface IExpressionFilterCriteria
    {
        /// <summary>
        /// Match.
        /// </summary>
        /// <returns>True if match;</returns>
        bool Match(LANSANIA.Adapter.Data.AisProperty[] sources);

        /// <summary>
        /// UseDefaultElement.
        /// </summary>
        /// <returns>True if defaultMember may be used;</returns>
        bool UseDefaultElement(LANSANIA.Adapter.Data.AisDocument defaultMember);
    }
}
