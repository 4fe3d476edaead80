using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all reportlet components: their integration methods return a report
	/// document about an entity.
	/// </summary>
	public abstract class ReportletBase : MethodComponentBase
	{
		/// <summary>
		/// Instantiates the reportlet.
		/// </summary>
		/// <param name="entityBase">The entity, which is the parent of the reportlet.</param>
		protected ReportletBase(EntityBase entityBase)
			: base(entityBase)
		{}

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		public new IReportletContext Context
		{
			get
			{
				return base.Context as IReportletContext;
			}
		}

		/// <summary>
		/// The entity, which is the parent of the reportlet.
		/// </summary>
		public new EntityBase Parent
		{
			get
			{
				return base.Parent as EntityBase;
			}
		}

		/// <summary>
		/// Returns the template of the document that a reportlet method returns.
		/// </summary>
		/// <param name="reportletName">The name of the integration method.</param>
		/// <returns>The document template.</returns>
		public abstract AisDocument GetReportletTemplate(string reportletName);

		/// <summary>
		/// Runs a reportlet method.
		/// </summary>
		/// <param name="reportletName">The name of the integration method.</param>
		/// <param name="parameters">The arguments of the call.</param>
		/// <returns>The reportlet document; null when the method returns no document.</returns>
		public virtual AisDocument GetReportlet(string reportletName, params object[] parameters)
		{
			return Invoke(reportletName, parameters) as AisDocument;
		}
	}
}
