/*
 * Ties one engine and a set of named connectors into a service with a start/stop life cycle.
 * Components are attached while the service is stopped, because the setters and connector
 * add/remove throw InvalidOperationException while it runs. Starting brings up the engine and then
 * each connector, and only after that are requests accepted; ProcessRequest passes them to the
 * engine. Stopping closes the connectors first and then the engine, and reports every failure
 * together.
 */
using System;
using System.Collections;
using LANSANIA.Web.WebServer.Server.Core;
using LANSANIA.Web.WebServer.Server.Internationalization;

namespace LANSANIA.Web.WebServer.Server.Service
{
	public class StandardService : LifeCycleComponentBase, IService
	{
		private static readonly L10nKey L10nKeyErrorStoppingComponents;

		private IServer			server;
		private IEngine			engine;
		private Hashtable		connectors;
		/// <summary>
		/// Set only after every component has started and cleared first when stopping; it gates
		/// configuration changes and ProcessRequest.
		/// </summary>
		private bool			isRunning;


		static StandardService()
		{
			InitializeLocalizationKeys(typeof(StandardService));
		}
		
		/**
         * Constructor.
         */
        public StandardService(string name)
			: base(name)
		{
			this.connectors = new Hashtable();
        }

        // ------------------------------------------------------------ Accessors


		public IServer Server 
        {

            get 
            {
                return server;
            }
			set
			{
				if (isRunning) 
				{					
					throw new InvalidOperationException();
				}				
				this.server = value;
			}
        }

        public IEngine Engine 
        {
            get 
            {
                return engine;
            }

            set 
            { 
				if (isRunning) 
				{
					throw new InvalidOperationException();
				}

				// Clears the old engine's back-reference before replacing it, so a detached engine
				// no longer points at this service.
				if (this.engine != null) 
					this.engine.Service = null;
				this.engine = value;
				if (this.engine != null) 
					this.engine.Service = this;
            }
        }

        // ------------------------------------------------------------ Connector Accessors

        /**
         * Adds a connector.
         * The connector is initialized to use with this service.
         */
        public void AddConnector(IConnector connector) 
        {
			if (null == connector)
			{
				throw new ArgumentNullException("connector");
			}

			if (isRunning) 
			{					
				throw new InvalidOperationException();
			}							

			// Keep a reference to this as 'container' if the element needs it
			connector.Service = this;
			// Connectors are keyed by Name. Hashtable.Add throws ArgumentException for a name
			// already present and ArgumentNullException for a null name.
			connectors.Add(connector.Name, connector);            
        }

		public IConnector GetConnector(string name)
		{
			if (null == name)
			{
				throw new ArgumentNullException("name");
			}

			// An unknown name yields null rather than an exception.
			return (IConnector)connectors[name];
        }
        
        /**
         * Returns the set of Connectors associated with this Service.
         */
        public IConnector[] GetConnectors() 
        {
			// The array order follows Hashtable enumeration, not the order in which connectors
			// were added.
			IConnector[] connectorArray = new IConnector[connectors.Values.Count];
			int nIndex = 0;
			foreach (IConnector connector in connectors.Values)
			{
				connectorArray[nIndex] = connector;
				++nIndex;
			}
			return connectorArray;
        }

        /**
         * Removes a previously added connector.
         * If the conntor can't be found, this method will do nothing..
         */
        public void RemoveConnector(string name) 
        {
			if (null == name)
			{
				throw new ArgumentNullException("name");
			}

			if (isRunning) 
			{										
				throw new InvalidOperationException();
			}													

            IConnector connector = GetConnector(name);

			if (null != connector) 
			{                
				connector.Service = null;            
            }

			connectors.Remove(name);
        }

		public bool HasConnectors()
		{
			return (connectors.Count > 0);
		}

		public void ProcessRequest(IContext context)
		{
			// Requests are refused with ServiceUnavailableException before start, after stop and
			// while paused.
			if (!isRunning) 
			{
				throw new ServiceUnavailableException();
			}

			engine.ProcessRequest(context);
		}

		protected override void OnStart(State previousState)
		{			
			ILifeCycle component;
			ArrayList startedComponents = new ArrayList();

			// Each component that starts is recorded. If a later one fails, the recorded ones are
			// stopped in start order, their stop errors are swallowed, and then the original
			// exception is rethrown.
			try 
			{
				component = this.Engine as ILifeCycle;
				if (null != component) 
				{
					component.Start();
					startedComponents.Add(component);
				}

				foreach (IConnector connector in connectors.Values) 
				{
					component = (connector as ILifeCycle);
					if (null != component) 
					{
						component.Start();
						startedComponents.Add(component);
					}
				}

				isRunning = true;
			} 
			catch(Exception) 
			{
				foreach (ILifeCycle started in startedComponents)
				{
					try
					{
						started.Stop();
					}
					catch {}
				}

				throw;
			}
		}

		/// <summary>
		/// Pausing and continuing run a full stop and start of every component.
		/// </summary>
		protected override void OnPause(State previousState)
		{
			OnStop(previousState);
		}
		
		protected override void OnContinue(State previousState)
		{
			OnStart(previousState);
		}

		protected override void OnStop(State previousState)
		{
			isRunning = false;

			// Ignore stop exceptions because we must stop everything
			ILifeCycle component;
			bool bError = false;
			string sMsg = "";

			// Each connector's failure is recorded and the loop continues, so one failing
			// connector does not leave the others or the engine running.
			foreach (IConnector connector in connectors.Values) 
			{
				try 
				{
					component = (connector as ILifeCycle);
					if (null != component) 
					{
						component.Stop();
					}
				}
				catch 
				{
					bError = true;
					sMsg += ", '" + connector.Name + "'";
				}
			}

			component = (this.Engine as ILifeCycle);
			if (null != component) 
			{
				try 
				{
					component.Stop();
				}
				catch 
				{
					bError = true;
					sMsg += ", '" + this.engine.Name + "'";
				}
			}


			if (bError) 
			{								
				// sMsg collects entries such as ", 'http', 'engine'". Substring(2) drops the
				// leading separator, giving "'http', 'engine'" for the message.
				string sError = Res.GetMessage(L10nKeyErrorStoppingComponents, sMsg.Substring(2));
				throw new LifeCycleException(sError);
			}			
		}
	}
}
