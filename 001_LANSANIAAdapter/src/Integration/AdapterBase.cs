using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all application (adapter) components; an application holds entities
	/// and identities.
	/// </summary>
	public abstract class AdapterBase : ComponentBase
	{
		/// <summary>
		/// Instantiates the application.
		/// </summary>
		/// <param name="collaborationBase">The collaboration, which is the parent of the application.</param>
		protected AdapterBase(CollaborationBase collaborationBase)
			: base(collaborationBase)
		{}

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		public new IApplicationContext Context
		{
			get
			{
				return base.Context as IApplicationContext;
			}
		}

		/// <summary>
		/// The collaboration, which is the parent of the application.
		/// </summary>
		public new CollaborationBase Parent
		{
			get
			{
				return base.Parent as CollaborationBase;
			}
		}

		/// <summary>
		/// All entity instances of the application.
		/// </summary>
		public IEntities Entities
		{
			get
			{
				return ((IApplicationContext)GetContext()).Entities;
			}
		}

		/// <summary>
		/// All identity instances of the application.
		/// </summary>
		public IIdentities Identities
		{
			get
			{
				return ((IApplicationContext)GetContext()).Identities;
			}
		}

		/// <summary>
		/// The configuration of the application when it implements <see cref="IConfiguration"/>.
		/// </summary>
		/// <returns>The configuration object or null.</returns>
		public object GetConfiguration()
		{
			IConfiguration configuration = this as IConfiguration;
			return configuration == null ? null : configuration.GetConfiguration();
		}
	}
}
