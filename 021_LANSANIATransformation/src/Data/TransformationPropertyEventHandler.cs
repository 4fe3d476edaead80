namespace LANSANIA.Transformation.Data
{
    /// <summary>
    /// TransformationPropertyEventHandler is the delegate that specifies the signature of events handling
    /// internal property changes.
    /// </summary>
    public delegate void TransformationPropertyEventHandler(object sender, TransformationPropertyEventArgs e);
}
