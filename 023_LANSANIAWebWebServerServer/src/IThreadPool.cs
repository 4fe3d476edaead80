using System.Threading;

namespace LANSANIA.Web.WebServer.Server
{
    /// <summary>
    /// This interface defines a thread pool in which the threads live.
    /// </summary>
    public interface IThreadPool : IComponent
	{
		/// <summary>
		/// This method starts a thread.
		/// </summary>
		/// <param name="cb">
		/// WaitCallback whose 'callback' method will be invoked upon execution of
		/// this thread.
		/// </param>
		/// <returns>
		/// Returns true if the callback was queued for execution else false.
		/// </returns>
		bool StartThread(WaitCallback cb);

		/// <summary>
		/// This method starts a thread.
		/// </summary>
		/// <param name="cb">
		/// WaitCallback whose 'callback' method will be invoked upon execution of
		/// this thread.
		/// </param>
		/// <param name="param">
		/// Parameter to be passed to the 'callback' method of the WaitCallback parameter to be passed.
		/// </param>
		/// <returns>
		/// Returns true if the callback was queued for execution else false.
		/// </returns>
		bool StartThread(WaitCallback cb, object param);
    }
}
