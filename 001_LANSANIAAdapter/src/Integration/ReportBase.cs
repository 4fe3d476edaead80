namespace LANSANIA.Adapter.Integration
{
	using System;
	using System.Reflection;

	using LANSANIA.Adapter.Data;
    using LANSANIA.Adapter.Integration.Runtime;
    using LANSANIA.Adapter.Integration.Runtime.Context;

	/// <summary>
    /// This is the Report base. A Report in LANSANIA.0 represents a collection of fields
    /// which represents a method invocation in which the fields are the arguments to 
    /// the method. The arguments may contain complex types or value types.
	/// <br/><br/>
	/// The ReportBase is used as a container for the report method invocation, and hence
	/// will inherit its potential exceptions from <see cref="LANSANIA.Adapter.Integration.Runtime.Method.MethodBase.Invoke"/>.
    /// </summary>
    /// <seealso cref="IComponent"/>
    /// <seealso cref="ICollaboration"/>
    /// <seealso cref="CollaborationBase"/>
	abstract public class ReportBase : MethodComponentBase {

		/// <summary>
		/// Returns the Report Template
		/// </summary>
		/// <param name="reportName">the report name</param>
		/// <returns></returns>
		public abstract AisDocument GetReportTemplate (string reportName);

		/// <summary>
		/// The Report constructor
		/// </summary>
		/// <param name="collaborationBase">the parending adapter - collaboration</param>
		protected ReportBase (CollaborationBase collaborationBase) : base(collaborationBase) {}

		/// <summary>
		/// Gets the Context Object
		/// </summary>
		public IReportContext Context {
			get {
				// The context is cast with "as", so this is null when the base context is not an
				// IReportContext.
				return base.Context as IReportContext;
			}
		}

		/// <summary>
		/// Gets the Parent Object
		/// </summary>
		public CollaborationBase Parent {
			get {
				return base.Parent as CollaborationBase;
			}
		}

		/// <summary>
		/// Gets the Report Environment
		/// </summary>
		public EntityBase ReportEnvironment {
			get {
				// This throws a NullReferenceException when the context is not an IReportContext,
				// because Context is then null.
				return this.Context.ReportEnvironment;
			}
		}

		/// <summary>
		/// Abstract interface method to be implemented by the report component.
		/// </summary>
		/// <param name="reportName">the report name</param>
		/// <param name="parameters">the array of parameters based on AisType rules.</param>
		/// <returns>the report</returns>
		public virtual AisDocument GetReport(string reportName, params object[] parameters) {
			// Any exception from Invoke reaches the caller; a result that is not an AisDocument
			// comes back as null.
			object obj = Invoke(reportName, parameters);
			return (obj as AisDocument);
		}
	}
}
