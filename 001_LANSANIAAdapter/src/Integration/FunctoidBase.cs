using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all functoid components: groups of functions that transformations,
	/// correlations and reports call by name.
	/// </summary>
	public abstract class FunctoidBase : MethodComponentBase
	{
		/// <summary>
		/// Instantiates the functoid.
		/// </summary>
		/// <param name="collaborationBase">The collaboration, which is the parent of the functoid.</param>
		protected FunctoidBase(CollaborationBase collaborationBase)
			: base(collaborationBase)
		{}

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		public new IFunctoidContext Context
		{
			get
			{
				return base.Context as IFunctoidContext;
			}
		}

		/// <summary>
		/// The collaboration, which is the parent of the functoid.
		/// </summary>
		public new CollaborationBase Parent
		{
			get
			{
				return base.Parent as CollaborationBase;
			}
		}

		/// <summary>
		/// Runs a function of the functoid.
		/// </summary>
		/// <param name="functionName">The name of the integration method.</param>
		/// <param name="parameters">The arguments of the call.</param>
		/// <returns>The result of the function.</returns>
		public virtual object Execute(string functionName, params object[] parameters)
		{
			return Invoke(functionName, parameters);
		}
	}
}
