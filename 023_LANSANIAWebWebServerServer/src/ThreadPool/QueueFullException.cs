namespace LANSANIA.Web.WebServer.Server.ThreadPool {

    /// <summary> This exception is thrown by the thread pool when the
    /// thread pool is unable to process new work becuase the
    /// work queue is full.
    /// 
    /// </summary>
    /// <seealso cref="IThreadPool.Queue">
    /// </seealso>
    public class QueueFullException : AisThreadPoolException {

        /// <summary> Initializes a new instance of the class.</summary>
        public QueueFullException()
            : base() {
        }
    }
}
