using System;

namespace LANSANIA.Transformation
{
    /// <summary>
    /// StatusEventHandler.
    /// </summary>
    public delegate void StatusEventHandler(object sender, StatusEventArgs e);

    /// <summary>
    /// This interface provides access to transform events.
    /// </summary>
    public interface IStatusProvider
    {
        /// <summary>
        /// StatusUpdated raised from the transformer object.
        /// </summary>
        event StatusEventHandler StatusUpdated;

        /// <summary>
        /// Finished event raised in case the transformation is ready.
        /// </summary>
        event EventHandler Finished;
    }
}
