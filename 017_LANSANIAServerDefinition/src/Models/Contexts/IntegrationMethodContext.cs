/*
 * Runtime context for one integration method definition, and the point where that method is
 * invoked on a component. Invoke requires the context to be configured and referencing. A
 * predefined method is turned into a call on its base method: its parameters are rearranged
 * through the InvocationContexts, and the call recurses into the base method's context. Any other
 * method runs on the component by name, either through the dynamic method interface or through
 * reflection.
 */
using System;
using System.Reflection;
using System.Text;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Generic;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Server.Definition.Resources;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class IntegrationMethodContext : ContextBase, 
		IDynamicIntegrationMethodContext
	{
		protected IntegrationMethodInfo integrationMethodInfo;

		public IntegrationMethodContext(IntegrationMethodInfo integrationMethodInfo) : base (integrationMethodInfo)
		{
			this.integrationMethodInfo = integrationMethodInfo;
		}

		public IIntegrationParameterContexts IntegrationParameterContexts
		{
			get{return integrationMethodInfo.IntegrationParameterInfos.ContextCollection as IIntegrationParameterContexts;}
		}

		public IMethodComponentContext MethodComponentContext
		{
			get{return (integrationMethodInfo.GetParent().GetParent() as DocumentBase).Context as IMethodComponentContext;}
		}

		public bool IsDynamic
		{
			get{return this.integrationMethodInfo.IsDynamic;}
		}

		public bool IsPredefined
		{
			get{return this.integrationMethodInfo.IsPredefined;}
		}

		public OperationSemanticsFlag OperationSemantics
		{
			get{return integrationMethodInfo.OperationSemantics;}
		}

	

		object IIntegrationMethodContext.Invoke(ComponentBase componentBase, IIntegrationMethodContexts integrationMethodContexts, params object[] parameters)
		{
			// Both checks run before any parameter handling, so an unconfigured or non-referencing
			// method fails with OperationNotSupportedException, whether or not it is predefined.
			if (!this.IsConfigured)
			{
				throw new OperationNotSupportedException(Name, string.Format(Res.GetString("OperationNotSupportedException.IntegrationMethod.NotConfigured"), componentBase.Name, Name));
			}

			if (!this.IsReferencing)
			{
				throw new OperationNotSupportedException(Name, string.Format(Res.GetString("OperationNotSupportedException.IntegrationMethod.NotReferencing"), componentBase.Name, Name));
			}

			Type type = componentBase.GetType();
			
			// Resolving predefined Integration Method
			if (IsPredefined)
			{
				// Builds the base method's argument array with one slot per invocation context.
				// Contexts with BaseParameterPosition -1 are skipped and use up no caller
				// argument. Const contexts fill their slot with ConstValue, and all others take
				// the next caller argument in order. Example: contexts (Const→2, Arg→0, Arg→1)
				// with caller arguments [a, b] yield [a, b, const]. Slots that no context targets
				// stay null.
				InvocationContexts invocationContexts = integrationMethodInfo.InvocationInfos.ContextCollection as InvocationContexts;
				object[] predefinedParameters = new object[invocationContexts.Count];
				int position=0;

				foreach (InvocationContext invocationContext in invocationContexts)
				{
					if (invocationContext.BaseParameterPosition != -1)
					{
						if (invocationContext.InvocationType == InvocationType.Const)
						{
							predefinedParameters[invocationContext.BaseParameterPosition] = invocationContext.ConstValue;
						}
						else
						{
							predefinedParameters[invocationContext.BaseParameterPosition] = parameters[position++];
						}
					}
				}

				IIntegrationMethodContext integrationMethodContext;
				// The base method is looked up by name in the collection the caller supplied, and
				// it may itself be predefined, so a chain resolves one level per call.
				integrationMethodContext = integrationMethodContexts[integrationMethodInfo.BaseDocumentName];
				return integrationMethodContext.Invoke(componentBase, integrationMethodContexts, predefinedParameters);
			}

			// Invoking executing method
			else
			{
				// An empty argument array is normalized to null before either call; a null array
				// is left as it is.
				if (parameters != null && parameters.Length <= 0)
				{
					parameters = null;
				}

				object		result;
				if ((this as IDynamicIntegrationMethodContext) != null && ((IDynamicIntegrationMethodContext)this).IsDynamic)
				{
					IDynamicMethods dyn = componentBase as IDynamicMethods;
					result = dyn.ExecuteDynamicMethod(this.Name, parameters);
				}
				else
				{
					result = type.InvokeMember(Name, BindingFlags.InvokeMethod, null,componentBase,parameters);
				}
				
				return result;
			}
		}

		public InvocationContexts InvocationContexts
		{
			get
			{
				return integrationMethodInfo.InvocationInfos.ContextCollection as InvocationContexts;
			}
		}
	}
}
