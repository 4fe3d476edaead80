/*
 * Output side that AisWorkerRequest writes status, headers and body to; StatusCode and
 * StatusDescription can only be set.
 */
using System.IO;

namespace LANSANIA.Web.WebServer.Server.AspNetSupport
{
	public interface IAspNetResponse
	{
		bool IsClientConnected {
			get;
		}
		
		bool HeadersSent {
			get;
		}

		Stream OutputStream {
			get;
		}

		int StatusCode {
			set;
		}
		
		string StatusDescription {
			set;
		}

		void AppendHeader(string name, string value);

		void Close();

		void End();

		void Flush();		
	}
}
