/*
 * Base for filter criteria that test an array of properties, with access to the collaboration, the
 * transformation context and the runtime context. InitializeCriteria sets all three together, so
 * the protected accessors return null until it has run. Subclasses implement Match and
 * UseDefaultElement, and they may call functoids or unwrap property values into typed instances.
 */
namespace LANSANIA.Transformation
{
	using System;
	using LANSANIA.Adapter.Data;
	using LANSANIA.Adapter.Data.Types;
	using LANSANIA.Adapter.Integration;
	using LANSANIA.Adapter.Integration.Runtime.Context;
	using LANSANIA.Transformation.Data;

	public abstract class ExpressionFilterCriteria : IExpressionFilterCriteria
	{
		private CollaborationBase collaboration;
		private TransformationContext transformationContext;
		private ITransformationContext context;

		#region	Definition
		public abstract bool Match(AisProperty[] sources);
    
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
		/// Internal, so only this assembly supplies the contexts; it has to run before Match relies
		/// on them.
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
      // The functoid is found by name in the collaboration context and executed by method name
      // with the given arguments.
      return Collaboration.Context.Functoids[functoid].Execute(method, parameters);
		}
		#endregion

		#region Conversion Methods
		protected object GetInstanceFromProperty(AisProperty aisProperty)
		{
			// Each value type maps to its typed wrapper through an explicit conversion from
			// AisProperty. AisAnyString and AisString both yield AisString. Any other type, such
			// as a document or a collection, yields null.
			switch(aisProperty.ValueType)
			{
				case Adapter.Data.Definition.AisType.AisAnyString:
					return (AisString)aisProperty;
				case Adapter.Data.Definition.AisType.AisBoolean:
					return (AisBoolean)aisProperty;
				case Adapter.Data.Definition.AisType.AisByte:
					return (AisByte)aisProperty;
				case Adapter.Data.Definition.AisType.AisDateTime:
					return (AisDateTime)aisProperty;
				case Adapter.Data.Definition.AisType.AisDecimal:
					return (AisDecimal)aisProperty;
				case Adapter.Data.Definition.AisType.AisDouble:
					return (AisDouble)aisProperty;
				case Adapter.Data.Definition.AisType.AisString:
					return (AisString)aisProperty;
				case Adapter.Data.Definition.AisType.AisShort:
					return (AisShort)aisProperty;
				case Adapter.Data.Definition.AisType.AisInt:
					return (AisInt)aisProperty;
				case Adapter.Data.Definition.AisType.AisLong:
					return (AisLong)aisProperty;
				case Adapter.Data.Definition.AisType.AisSingle:
					return (AisSingle)aisProperty;
				case Adapter.Data.Definition.AisType.AisBinary:
					return (AisBinary)aisProperty;
				default:
					return null;
			}
		}
		#endregion
	}
}
