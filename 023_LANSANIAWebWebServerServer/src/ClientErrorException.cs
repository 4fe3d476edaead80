using System.Net;

namespace LANSANIA.Web.WebServer.Server
{
    /// <summary>
	/// クライアントに向けて、HTTPステータスコードを返します。
	/// </summary>
	public class ClientErrorException : AisWebServerException
	{
        /// <summary>
        /// Fixed at construction and never changed afterwards, because the class has no setter.
        /// </summary>
        private HttpStatusCode status;

        /// <summary>
        /// このインスタンスを初期化します。
        /// </summary>
        /// <param name='status'>
        /// <para>クライアントに向けて返す HTTP ステータスコード</para>
        /// </param>
        public ClientErrorException( HttpStatusCode status )
		{
            this.status = status;
		}

        /// <summary>
        /// クライアントに返す HTTP ステータスコードを取得します。
        /// </summary>
        public HttpStatusCode StatusCode
        {
            // Read-only: the caller turns this value into the HTTP status sent back to the client.
            get
            {
                return status;
            }
        }
	}

    /// <summary>
    /// クライアントに向けて、ステータスコード 503 を返します。
    /// </summary>
    public class ServiceUnavailableException : ClientErrorException
    {
        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public ServiceUnavailableException()
            : base( HttpStatusCode.ServiceUnavailable )
        {
        }
    }
}
