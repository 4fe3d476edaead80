/*
 * Base for criteria that test one member of a source document collection, holding the
 * collaboration and both contexts for subclasses. InitializeCriteria must run before Match or
 * UseDefaultElement rely on them, because the accessors return null until then.
 */
namespace LANSANIA.Transformation
{
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Types;
  using LANSANIA.Adapter.Integration;
	using LANSANIA.Adapter.Integration.Runtime.Context;

	public abstract class FilterCriteria : IFilterCriteria
	{
		private CollaborationBase collaboration;
		private TransformationContext transformationContext;
		private LANSANIA.Adapter.Integration.Runtime.Context.ITransformationContext context;

		#region	Definition
		public abstract bool Match(AisDocument sourceCollectionMember);
		public abstract bool UseDefaultElement(AisDocument defaultMember);
		#endregion

		#region Properties
		protected CollaborationBase Collaboration
		{
			get
			{
				return this.collaboration;
			}
		}

		protected TransformationContext TransformationContext
		{
			get
			{
				return this.transformationContext;
			}
		}

		protected ITransformationContext Context
		{
			get
			{
				return this.context;
			}
		}
    #endregion

		#region Implementation
    /// <summary>
    /// All three references are assigned together and are not checked for null here.
    /// </summary>
    internal void InitializeCriteria(CollaborationBase collaborationBase, TransformationContext context, ITransformationContext tContext)
    {
      this.collaboration = collaborationBase;
      this.transformationContext = context;
			this.context = tContext;
    }
    #endregion

    #region Functoid
    protected object InvokeFunctoid(string functoid, string method, params object[] parameters)
    {
      // Resolves the functoid by name in the collaboration context and runs the named method with
      // the given arguments.
      return Collaboration.Context.Functoids[functoid].Execute(method, parameters);
    }
    #endregion

	}
}
