namespace LANSANIA.Transformation
{
    /// <summary>
    /// IFilterCriteria defines an object that holds code for filtercriteria in transformations
    /// </summary>
    public interface IFilterCriteria
    {
        /// <summary>
        /// Match.
        /// </summary>
        /// <returns>True if match;</returns>
        bool Match(LANSANIA.Adapter.Data.AisDocument sourceCollectionMember);

        /// <summary>
        /// UseDefaultElement.
        /// </summary>
        /// <returns>True if defaultMember may be used;</returns>
        bool UseDefaultElement(LANSANIA.Adapter.Data.AisDocument defaultMember);
    }
}
