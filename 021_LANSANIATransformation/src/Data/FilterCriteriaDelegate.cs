using LANSANIA.Adapter.Data;

namespace LANSANIA.Transformation.Data
{
    /// <summary>
    /// FilterCriteriaDelegate is the delegate that must be used to implement custom filtercriteria.
    /// </summary>
    public delegate bool FilterCriteriaDelegate(LANSANIA.Adapter.Data.AisDocument document);
}
