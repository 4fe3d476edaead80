/*
 * Routes each HTTP request to one registered IHost, chosen by the scheme and authority part of the
 * request URL, and starts and stops those hosts as part of its own life cycle. Hosts are kept by
 * name in hosts and under each of their prefixes in prefixTable, and both tables can change only
 * while the engine is not running. isRunning turns true only after every host has started, and
 * false as the first step of stopping. ProcessRequest refuses work whenever it is false. Pause and
 * Continue reuse the stop and start paths.
 */
using System;
using System.Collections;

namespace LANSANIA.Web.WebServer.Server.Engine
{

	public class StandardEngine
		: LANSANIA.Web.WebServer.Server.Core.LifeCycleComponentBase
		, IEngine
	{
		//----------------------------------------------------------
		// Constant

		static readonly LANSANIA.Web.WebServer.Server.Internationalization.L10nKey L10nKeyErrorStoppingComponents;

		//----------------------------------------------------------
		// Static Member

		static StandardEngine()
		{
			LANSANIA.Web.WebServer.Server.Core.ComponentBase.InitializeLocalizationKeys(typeof(StandardEngine));
		}

		//----------------------------------------------------------
		// Member

		private IService service;
		private IHost defaultHost;
		/// <summary>
		/// Hosts by name; Hashtable.Add rejects a second host with the same name.
		/// </summary>
		private Hashtable hosts;
		// (key,IHost) = (prefix, Host)
		private Hashtable prefixTable;

		private bool isRunning;

		//----------------------------------------------------------
		// Construction

		public StandardEngine(string name) : base(name)
		{
			this.hosts        = new Hashtable();
			this.prefixTable  = new Hashtable();
		}

		//----------------------------------------------------------
		// Interface IEngine

		public virtual IService Service
		{
			get { return this.service; }
			set 
			{
				if (this.isRunning)
				{
					throw new InvalidOperationException();
				}

				this.service = value; 
			}
		}

		public virtual IHost DefaultHost
		{
			get 
			{
				return this.defaultHost;
			}
			set
			{
				if (this.isRunning)
				{
					throw new InvalidOperationException();
				}

				this.defaultHost = value;
				// The default host is also registered as an ordinary host, so setting one that was
				// already added fails inside AddHost.
				AddHost(value);
			}
		}

		public virtual void AddHost(IHost host)
		{

			if (host == null)
			{
				throw new ArgumentNullException("host");
			}

			if (this.isRunning)
			{
				throw new InvalidOperationException();
			}

			// Every prefix is checked before the host is registered, so a prefix that another host
			// already owns throws before any table changes.
			foreach (string prefix in host.Prefixes)
			{
				if (this.prefixTable.ContainsKey(prefix))
				{
					throw new ArgumentException("host");
				}
			}

			host.Engine = this;
			this.hosts.Add(host.Name, host);
			foreach (string prefix in host.Prefixes)
			{
				this.prefixTable.Add(prefix, host);
			}

		}

		public virtual IHost GetHost(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			return (IHost)this.hosts[name];
		}

		public virtual IHost[] GetHosts()
		{
			IHost[] result = new IHost[this.hosts.Values.Count];
			int i = 0;
			// The order follows the Hashtable and is unspecified.
			foreach (IHost host in this.hosts.Values)
			{
				result[i] = host;
				i++;
			}

			return result;
		}

		public virtual void RemoveHost(string name)
		{
			if (name == null)
			{
				throw new ArgumentNullException("name");
			}

			if (this.isRunning)
			{
				throw new InvalidOperationException();
			}

			IHost host = (IHost)this.hosts[name];

			// An unknown name is ignored.
			if (host != null)
			{
				foreach (string prefix in host.Prefixes)
				{
					this.prefixTable.Remove(prefix);
				}
				host.Engine = null;
				this.hosts.Remove(name);
			}
		}

		public bool HasHosts()
		{
			return (hosts.Count > 0);
		}

		public void ProcessRequest(IContext context)
		{

			if (!this.isRunning)
			{
				throw new ServiceUnavailableException();
			}

			string requestUri = context.Request.Url.GetLeftPart(UriPartial.Authority);
			IHost host = (IHost)this.prefixTable[requestUri];
			if (host == null)
			{
				// The default host serves only requests older than HTTP/1.1 that also carry no
				// Host header; any other unmatched request is not found.
				if (GlobalConstants.HttpVersion11 <= context.Request.ProtocolVersion ||
					context.Request.Headers["Host"] != null)
				{
					// [HTTP/1.1] "Host" header is mandatory
					// and HTTP/1.0 is optional
					throw new NotFoundException();
				}

				host = defaultHost;
			}

			// Still null when no default host was set.
			if (host == null)
			{
				throw new NotFoundException();
			}

			host.ProcessRequest(context);
		}

		//----------------------------------------------------------
		// Overrides LifeCycleComponentBase

		protected override void OnStart(LANSANIA.Web.WebServer.Server.Core.LifeCycleComponentBase.State previousState)
		{

			ArrayList started = new ArrayList();

			try
			{
				// Start our defined Hosts
				foreach (IHost host in this.hosts.Values)
				{
					ILifeCycle lc = host as ILifeCycle;
					if (lc != null)
					{
						lc.Start();
						started.Add(lc);
					}
				}

				// Set only after every host has started, so a failed start leaves the engine
				// refusing requests.
				this.isRunning = true;

			}
			catch (Exception)
			{
				// Hosts started before the failure are stopped, ignoring their own errors, and
				// then the original exception is rethrown.
				foreach (ILifeCycle started2 in started)
				{
					try
					{
						started2.Stop();
					}
					catch
					{
					}
				}

				throw;
			}
		}

		protected override void OnPause(LANSANIA.Web.WebServer.Server.Core.LifeCycleComponentBase.State previousState)
		{
			this.OnStop(previousState);
		}

		protected override void OnContinue(LANSANIA.Web.WebServer.Server.Core.LifeCycleComponentBase.State previousState)
		{
			this.OnStart(previousState);
		}

		protected override void OnStop(LANSANIA.Web.WebServer.Server.Core.LifeCycleComponentBase.State previousState)
		{

			// Cleared first, so new requests get ServiceUnavailableException while the hosts are
			// stopping.
			this.isRunning = false;

			bool hasException   = false;
			string errorMessage = "";

			// Stop our defined Hosts
			foreach (IHost host in this.hosts.Values)
			{
				// A failing host does not end the loop; the remaining hosts are still stopped and
				// all failures are reported together.
				ILifeCycle lc = host as ILifeCycle;

				try
				{
					if (lc != null)
					{
						lc.Stop();
					}
				}
				catch
				{
					hasException = true;
					// With failures in hosts a and b, errorMessage becomes ", 'a', 'b'", and
					// Substring(2) drops the leading ", ".
					errorMessage += ", '" + host.Name + "'";
				}
			}

			if (hasException)
			{
				String message = Res.GetMessage(
					L10nKeyErrorStoppingComponents,
					errorMessage.Substring(2)
					);
				throw new LifeCycleException(message);
			}
		}

		//----------------------------------------------------------
		// Public Method
		//----------------------------------------------------------
		// Protected Method
		//----------------------------------------------------------
		// Private Method
		//----------------------------------------------------------

	}

}
