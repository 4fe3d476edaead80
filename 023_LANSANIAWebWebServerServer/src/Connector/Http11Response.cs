/*
 * Exposes an InternalHttpResponse through the IResponse interface, forwarding each member to the
 * wrapped response without adding state or checks. The static constructor registers this type's
 * localization keys.
 */
using System.IO;
using System.Net.Sockets;

using LANSANIA.Web.WebServer.Server;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Connector
{
	public class Http11Response : IResponse
	{
		private InternalHttpResponse internalResponse;

		static Http11Response()
		{
			L10nKey.InitializeLocalizationKeys(typeof(Http11Response));
		}

		public Http11Response( InternalHttpResponse internalResponse )
		{
			this.internalResponse = internalResponse;
		}

		#region IResponse Members

		public void AppendHeader(string name, string value)
		{
			internalResponse.AppendHeader(name, value);
		}

		public Stream OutputStream
		{
			get
			{
				return internalResponse.OutputStream;
			}
		}

		/// <summary>
		/// Write-only, like StatusDescription, so callers cannot read the status back through this
		/// wrapper.
		/// </summary>
		public int StatusCode
		{
			set
			{
				internalResponse.StatusCode = value;
			}
		}

		public string StatusDescription
		{
			set
			{
				internalResponse.StatusDescription = value;
			}
		}

		public bool IsClientConnected
		{
			get
			{
				return internalResponse.IsClientConnected;
			}
		}

		public bool HeadersSent
		{
			get
			{
				return internalResponse.HeadersSent;
			}
		}

		public void Flush()
		{
			internalResponse.Flush();
		}

		public void Close()
		{
			internalResponse.Close();
		}

		public void End()
		{
			internalResponse.End();
		}

		#endregion
	}
}
