/*
 * Hosts ASP.NET request processing: registered with HostingEnvironment when constructed, it wraps
 * each incoming IAspNetContext in an AisWorkerRequest and hands it to HttpRuntime, counting
 * requests in flight. When the hosting environment stops it, it waits for that count to reach zero
 * before unregistering. It also creates objects by reflection and stores string settings in the
 * current AppDomain.
 */
using System;
using System.Reflection;
using System.Threading;

using System.Web;
using System.Web.Hosting;

namespace LANSANIA.Web.WebServer.Server.AspNetSupport
{
	public class AspNetHost: MarshalByRefObject, IRegisteredObject
	{
		/// <summary>
		/// Changed only through Interlocked and polled by WaitForPendingCallsToFinish.
		/// </summary>
		private volatile int pendingCallsCount;
		private string virtualDirectory;
		private string physicalDirectory;

		public AspNetHost()
		{
			this.virtualDirectory = "/";
			this.physicalDirectory = null;
			HostingEnvironment.RegisterObject(this);
		}

		public string VirtualDirectory
		{
			get {
				return virtualDirectory;
			}
			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				virtualDirectory = value;
			}
		}

		public string PhysicalDirectory
		{
			get {
				return physicalDirectory;
			}
			set {
				if (value == null) {
					throw new ArgumentNullException();
				}
				physicalDirectory = value;
			}
		}

		public object CreateInstance(Type type, params object[] parameters)
		{
			if (type == null) {
				throw new ArgumentNullException("type");
			}

			// InvokeMember with CreateInstance picks the constructor that matches the given
			// arguments.
			object instance = type.InvokeMember(null, 
					BindingFlags.CreateInstance, null, type, parameters);
					
			return instance;
		}
		
		public void ProcessRequest(IAspNetContext context)
		{
			AddPendingCall();
			AisWorkerRequest workerRequest = new AisWorkerRequest(
					context, virtualDirectory, physicalDirectory);
			try {
				HttpRuntime.ProcessRequest(workerRequest);
			}
			finally {
				// Runs in finally, so the end-of-send callback fires and the count drops even when
				// the runtime throws.
				workerRequest.SignalEndOfRequest();
				RemovePendingCall();
			}
		}

		public string GetConfig(string key)
		{
			AppDomain currentDomain = Thread.GetDomain();
			return (currentDomain.GetData(key) as string);
		}
		
		public void SetConfig(string key, string value)
		{
			AppDomain currentDomain = Thread.GetDomain();
			currentDomain.SetData(key, value);
		}
		
		public void Shutdown()
		{
			HostingEnvironment.InitiateShutdown();
		}
		
		private void AddPendingCall()
		{
			Interlocked.Increment(ref pendingCallsCount);
		}

		private void RemovePendingCall()
		{
			Interlocked.Decrement(ref pendingCallsCount);
		}

		private void WaitForPendingCallsToFinish()
		{
			// Polls every 250 ms until every counted request has finished.
			while (pendingCallsCount > 0) {
				Thread.Sleep(250);
			}
		}

		/// <summary>
		/// A null lease keeps the remoted host alive for as long as its domain exists.
		/// </summary>
		public override object InitializeLifetimeService()
		{
			return null;
		}

		void IRegisteredObject.Stop(bool immediate)
		{
			WaitForPendingCallsToFinish();
			HostingEnvironment.UnregisterObject(this);
		}
	}
}
