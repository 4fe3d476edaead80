using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all composite reportlet components: reportlets of the collaboration
	/// that are not bound to one entity.
	/// </summary>
	public abstract class CompositeReportletBase : MethodComponentBase
	{
		/// <summary>
		/// Instantiates the composite reportlet.
		/// </summary>
		/// <param name="collaborationBase">The collaboration, which is the parent of the composite reportlet.</param>
		protected CompositeReportletBase(CollaborationBase collaborationBase)
			: base(collaborationBase)
		{}

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		public new ICompositeReportletContext Context
		{
			get
			{
				return base.Context as ICompositeReportletContext;
			}
		}

		/// <summary>
		/// The collaboration, which is the parent of the composite reportlet.
		/// </summary>
		public new CollaborationBase Parent
		{
			get
			{
				return base.Parent as CollaborationBase;
			}
		}

		/// <summary>
		/// Returns the template of the document that a composite reportlet method returns.
		/// </summary>
		/// <param name="compositeReportletName">The name of the integration method.</param>
		/// <returns>The document template.</returns>
		public abstract AisDocument GetCompositeReportletTemplate(string compositeReportletName);

		/// <summary>
		/// Runs a composite reportlet method.
		/// </summary>
		/// <param name="compositeReportletName">The name of the integration method.</param>
		/// <param name="parameters">The arguments of the call.</param>
		/// <returns>The document; null when the method returns no document.</returns>
		public virtual AisDocument GetCompositeReportlet(string compositeReportletName, params object[] parameters)
		{
			return Invoke(compositeReportletName, parameters) as AisDocument;
		}
	}
}
