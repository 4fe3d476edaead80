using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The collaboration: the outermost component, parent of the applications, processes,
	/// transformations, correlations, functoids, reports and stores of a data integration project.
	/// </summary>
	/// <remarks>
	/// The server creates it with the parameterless constructor and then sets its context.
	/// </remarks>
	public class CollaborationBase : ComponentBase
	{
		/// <summary>
		/// Instantiates the collaboration; it has no parent.
		/// </summary>
		public CollaborationBase()
			: base(null)
		{}

		/// <summary>
		/// The context of the collaboration. The server sets it after creating the instance.
		/// </summary>
		public new ICollaborationContext Context
		{
			get
			{
				return base.Context as ICollaborationContext;
			}
			set
			{
				base.Context = value;
			}
		}

		/// <summary>
		/// All application instances.
		/// </summary>
		public IApplications Applications
		{
			get
			{
				return ((ICollaborationContext)GetContext()).Applications;
			}
		}

		/// <summary>
		/// All transformation instances.
		/// </summary>
		public ITransformations Transformations
		{
			get
			{
				return ((ICollaborationContext)GetContext()).Transformations;
			}
		}

		/// <summary>
		/// All correlation instances.
		/// </summary>
		public ICorrelations Correlations
		{
			get
			{
				return ((ICollaborationContext)GetContext()).Correlations;
			}
		}

		/// <summary>
		/// Finds the identity provider with the given name among the components of the collaboration.
		/// </summary>
		/// <param name="identityProviderName">The name of the identity provider.</param>
		/// <returns>The identity provider or null.</returns>
		public IIdentityProvider GetIdentityProvider(IdentityProviderName identityProviderName)
		{
			return ((ICollaborationContext)GetContext()).GetIdentityProvider(identityProviderName);
		}

		/// <summary>
		/// The collaboration holds no resources of its own.
		/// </summary>
		public override void Dispose()
		{
		}
	}
}
