namespace LANSANIA.Web.WebServer.Server
{
	/// <summary>
	/// Provides a common interface for all the sub-components that has start, stop, pause
	/// and continue functions.
	/// </summary>
	public interface ILifeCycle
	{
		/// <summary>
		/// This method starts the component.
		/// </summary>
		/// <exception cref="T:LANSANIA.Web.WebServer.Server.LifeCycleException">
		/// If thrown, exception contains information if any internal error occured when starting
		/// the component.
		/// </exception>
		void Start();
		/// <summary>
		/// This method pauses the component.
		/// </summary>
		/// <exception cref="T:LANSANIA.Web.WebServer.Server.LifeCycleException">
		/// If thrown, exception contains information if any internal error occured when pausing
		/// the component.
		/// </exception>
		void Pause();
		/// <summary>
		/// This method continues the paused component.
		/// </summary>
		/// <exception cref="T:LANSANIA.Web.WebServer.Server.LifeCycleException">
		/// If thrown, exception contains information if any internal error occured when
		/// continuing the paused component.
		/// </exception>
		void Continue();
		/// <summary>
		/// This method stops the component.
		/// </summary>
		/// <exception cref="T:LANSANIA.Web.WebServer.Server.LifeCycleException">
		/// If thrown, exception contains information if any internal error occured when stopping
		/// the component.
		/// </exception>
		void Stop();
	}
}
