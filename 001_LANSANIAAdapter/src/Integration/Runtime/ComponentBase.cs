using System;
using System.Collections.Specialized;
using System.Runtime.Remoting.Lifetime;
using LANSANIA.Adapter.Integration.Resources;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration.Runtime
{
	/// <summary>
	/// The base class for all components.
	/// </summary>
	/// <remarks>
	/// A component is the abstract to specify all parts the adapter framework is build on.
	/// All components are instances of user defined classes which derive from this or one of the
	/// derived base classes.
	/// </remarks>
	public abstract class ComponentBase : MarshalByRefObject, IDisposable
	{
		/// <summary>
		/// The unique identifier of the component instance.
		/// </summary>
		private Guid instanceID;
		/// <summary>
		/// The parent component.
		/// </summary>
		private ComponentBase parentComponent;
		/// <summary>
		/// The context of this component instance.
		/// </summary>
		private IContext componentContext;
		/// <summary>
		/// The lease of this remote .NET object.
		/// </summary>
		private ILease lease;

		#region Construction, deconstruction & initialization

		/// <summary>
		/// Initializes the component instance.
		/// </summary>
		/// <param name="parentComponent">
		/// The parent component. In the most cases this is the encapsulating component like
		/// an 'EntityBase' encapsulating an 'AssociationBase' or a 'CollaborationBase'
		/// encapsulating a 'CorrelationStoreBase'. You are not allowed to hand over 'null'
		/// except when overriding the 'ApplicationIntegrationProject.GetNonPersistentComponent()'
		/// method for creating an outermost component at runtime.
		/// </param>
		protected ComponentBase(ComponentBase parentComponent)
		{
			// The GUID is fixed for the lifetime of the instance, so InstanceID returns the same
			// string on every read.
			instanceID = Guid.NewGuid();

			this.parentComponent = parentComponent;

			// The context stays null until SetContext runs, so Name, DisplayName and the logging
			// helpers throw ContextException if they are called from the constructor or from
			// OnCreateComponent.
			componentContext = null;
		}

		/// <summary>
		/// Implementing this method allows you to cleanup your local resources like network, file or
		/// database connections.
		/// </summary>
		public abstract void Dispose();
		#endregion

		#region Properties

		/// <summary>
		/// The unique identifier of the component instance.
		/// </summary>
		/// <value>
		/// The component instance GUID.
		/// </value>
		public string InstanceID
		{
			get
			{
				// The GUID is formatted with the default "D" pattern, so the result is 36
				// characters with hyphens.
				return instanceID.ToString();
			}
		}

		/// <summary>
		/// The CLR data gateway instance name.
		/// </summary>
		/// <value>
		/// The gateway instance name.
		/// </value>
		public string Name
		{
			get
			{
				// Name and DisplayName go through GetContext, so they throw instead of returning
				// null when no context has been set yet.
				return GetContext().Name;
			}
		}

		/// <summary>
		/// The CLR data gateway instance display name.
		/// </summary>
		/// <value>
		/// The gateway instance display name.
		/// </value>
		public string DisplayName
		{
			get
			{
				return GetContext().DisplayName;
			}
		}

		/// <summary>
		/// Provides access to the context of the component instance.
		/// </summary>
		/// <value>
		/// The context.
		/// </value>
		public IContext Context
		{
			get
			{
				// This getter returns the raw field, so it can be null. Callers that need a
				// context should use GetContext, which throws.
				return componentContext;
			}

			set
			{
				// Assigning null throws ArgumentNullException, so a context can never be cleared
				// once it has been set.
				SetContext(value);
			}
		}

		/// <summary>
		/// The parent component.
		/// </summary>
		/// <remarks>
		/// In the most cases this is the encapsulating component like	an 'EntityBase' encapsulating
		/// an 'AssociationBase' or a 'CollaborationBase' encapsulating a 'CorrelationStoreBase'.
		/// When calling the 'Dispose()' method of this property, you are changing the state of
		/// the data integration project in adverse.
		/// </remarks>
		public ComponentBase Parent
		{
			get
			{
				// Parent is null only when the constructor received null.
				return parentComponent;
			}
		}
		#endregion

		#region Virtual methods

		/// <summary>
		/// If you override this method, you can write some code when being instantiated 
		/// by the CLR.
		/// </summary>
		/// <remarks>
		/// This is called by the CLR before the 'SetContext' method is called. Therefore you have
		/// no access to the context at that time. If you need context information do not override
		/// this method but the 'OnContextChanged' method.
		/// </remarks>
		public virtual void OnCreateComponent()
		{
		}

		/// <summary>
		/// If you override this method, you can write some code when being released 
		/// by the CLR.
		/// </summary>
		public virtual void OnRemoveComponent()
		{
		}

		/// <summary>
		/// Overriding this method allows you to response to a changed component context.
		/// </summary>
		/// <param name="changes">The collection of changes.</param>
		protected virtual void OnContextChanged(NameValueCollection changes)
		{
		}
		#endregion

		#region Helper methods

		/// <summary>
		/// Writes into the log file of the CLR data gateway instance, and the persistent 
		/// log table of the data integration project instance.
		/// </summary>
		/// <remarks>
		/// You can use any names in the categories collection. Predefined names are meant 
		/// for performance optimization in future releases and should be typos for easy
		/// implementation of the functionality in the management console Log Viewer.
		/// </remarks>
		/// <param name="logEntryType">The severity of the log entry: Error=0, Warning=1, Information=2.</param>
		/// <param name="message">Message text, maximum 512 chars.</param>
		/// <exception cref="ArgumentException">Message can have maximum 512 chars.</exception>
		protected void AppendLogEntry(LogEntryType logEntryType, string message)
		{
			// Every logging overload needs a context to be set. Without one they throw
			// ContextException before anything is written.
			GetContext().AppendLogEntry(logEntryType, message);
		}

		/// <summary>
		/// Writes into the log file of the CLR data gateway instance, and the persistent log table 
		/// of the data integration project instance.
		/// </summary>
		/// <remarks>
		/// You can use any names in the categories collection. Predefined names are meant for 
		/// performance optimization in future releases and should be typos for easy implementation 
		/// of the functionality in the management console Log Viewer.
		/// </remarks>
		/// <param name="logEntryType">The severity of the log entry: Error=0, Warning=1, Information=2.</param>
		/// <param name="message">Message text, maximum 512 chars.</param>
		/// <param name="categories">Collection of category names.</param>
		/// <exception cref="ArgumentException">Message can have maximum 512 chars.</exception>
		protected void AppendLogEntry(LogEntryType logEntryType, string message, StringDictionary categories)
		{
			GetContext().AppendLogEntry(logEntryType, message, categories);
		}

		/// <summary>
		/// Writes into the log file of the CLR data gateway instance, and the persistent log table 
		/// of the data integration project instance.
		/// </summary>
		/// <remarks>
		/// You can use any names in the categories collection. Predefined names are meant for 
		/// performance optimization in future releases and should be typos for easy implementation 
		/// of the functionality in the management console Log Viewer.
		/// </remarks>
		/// <param name="logEntryType">The severity of the log entry: Error=0, Warning=1, Information=2.</param>
		/// <param name="message">Message text, maximum 512 chars.</param>
		/// <param name="exception">The exception to log.</param>
		/// <exception cref="ArgumentException">Message can have maximum 512 chars.</exception>
		protected void AppendLogEntry(LogEntryType logEntryType, string message, Exception exception)
		{
			GetContext().AppendLogEntry(logEntryType, message, exception);
		}

		/// <summary>
		/// Writes into the log file of the CLR data gateway instance, and the persistent log table 
		/// of the data integration project instance.
		/// </summary>
		/// <remarks>
		/// You can use any names in the categories collection. Predefined names are meant for 
		/// performance optimization in future releases and should be typos for easy implementation 
		/// of the functionality in the management console Log Viewer.
		/// </remarks>
		/// <param name="logEntryType">The severity of the log entry: Error=0, Warning=1, Information=2.</param>
		/// <param name="message">Message text, maximum 512 chars.</param>
		/// <param name="exception">The exception to log.</param>
		/// <param name="categories">Collection of category names.</param>
		/// <exception cref="ArgumentException">Message can have maximum 512 chars.</exception>
		protected void AppendLogEntry(LogEntryType logEntryType, string message, Exception exception, StringDictionary categories)
		{
			GetContext().AppendLogEntry(logEntryType, message, exception, categories);
		}

		/// <summary>
		/// Writes into the log file of the CLR data gateway instance, and the persistent log table 
		/// of the data integration project instance.
		/// </summary>
		/// <remarks>
		/// You can use any names in the categories collection. Predefined names are meant for 
		/// performance optimization in future releases and should be typos for easy implementation 
		/// of the functionality in the management console Log Viewer.
		/// </remarks>
		/// <param name="exception">The exception to log.</param>
		/// <param name="message">Message text, maximum 512 chars.</param>
		/// <exception cref="ArgumentException">Message can have maximum 512 chars.</exception>
		protected void AppendLogEntry(Exception exception, string message)
		{
			GetContext().AppendLogEntry(exception, message);
		}

		/// <summary>
		/// Writes into the log file of the CLR data gateway instance, and the persistent log table 
		/// of the data integration project instance.
		/// </summary>
		/// <remarks>
		/// You can use any names in the categories collection. Predefined names are meant for 
		/// performance optimization in future releases and should be typos for easy implementation 
		/// of the functionality in the management console Log Viewer.
		/// </remarks>
		/// <param name="exception">The exception to log.</param>
		/// <param name="message">Message text, maximum 512 chars.</param>
		/// <param name="categories">Collection of category names.</param>
		/// <exception cref="ArgumentException">Message can have maximum 512 chars.</exception>
		protected void AppendLogEntry(Exception exception, string message, StringDictionary categories)
		{
			GetContext().AppendLogEntry(exception, message, categories);
		}

		/// <summary>
		/// Composes an E-Mail and sends it to a predefined recipient.
		/// </summary>
		/// <param name="subject">Subject of the E-Mail.</param>
		/// <param name="body">Body text of the E-Mail.</param>
		/// <returns>True if the function was executed successfully or False in case of error.</returns>
		protected bool SendNotification(string subject, string body)
		{
			// A false return reports a failed send. It does not throw, so callers have to check
			// the result themselves.
			return GetContext().SendNotification(subject, body);
		}
		#endregion

		#region .NET remoting methods

		/// <summary>
		/// Sets up the lease of the component instance.
		/// </summary>
		/// <remarks>
		/// You are not allowed to override this method.
		/// </remarks>
		/// <returns>The lease.</returns>
		public override object InitializeLifetimeService()
		{
			// The lease is created once and cached, so later calls return the same lease with its
			// settings unchanged.
			if (lease == null)
			{
				lease = (ILease)base.InitializeLifetimeService();

				// Lease properties can only be set while the lease is still in the Initial state.
				// Setting them after activation throws.
				if (lease.CurrentState == LeaseState.Initial)
				{
					// An unsponsored instance expires 30 seconds after activation.
					lease.InitialLeaseTime = TimeSpan.FromSeconds(30);
					// A renew time of zero means remote calls do not extend the lease. The object
					// lives only as long as its initial time or a sponsor keeps it.
					lease.RenewOnCallTime = TimeSpan.FromSeconds(0);
					// When the lease expires, a sponsor gets up to 5 minutes to answer a renewal
					// request before the object is released.
					lease.SponsorshipTimeout = TimeSpan.FromMinutes(5);
				}
			}

			return lease;
		}
		#endregion

		#region Internal methods

		/// <summary>
		/// Sets the context of the component instance.
		/// </summary>
		/// <param name="context">The context.</param>
		internal void SetContext(IContext context)
		{
			if (context == null)
			{
				throw new ArgumentNullException("context");
			}

			// The context is stored before OnContextChanged runs, so overrides of that method can
			// already read Context and call the logging helpers.
			componentContext = context;

			// Has the context changed
			if (componentContext.HasChanged)
			{
				// OnContextChanged runs only when the new context reports HasChanged. Setting an
				// unchanged context stores it without notifying the component.
				OnContextChanged(Context.Changes);
			}
		}

		/// <summary>
		/// Gets the context of the component instance.
		/// </summary>
		/// <returns>The context.</returns>
		internal IContext GetContext()
		{
			// Check for existing context
			IContext _context = Context;
			if (_context == null)
			{
				// The message names the runtime type of the component, so the failing derived
				// class can be identified from the log.
				throw new ContextException(Resource_ContextNotSet.GetString(GetType().Name));
			}

			return _context;
		}
		#endregion
	}
}
