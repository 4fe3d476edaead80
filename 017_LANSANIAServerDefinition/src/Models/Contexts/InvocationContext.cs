/*
 * Exposes an InvocationInfo to running components as a context. The constant value, invocation
 * type and base parameter position are read from the info, and the application context is found by
 * climbing to the enclosing ApplicationInfo.
 */
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class InvocationContext : ContextBase
	{
		private InvocationInfo invocationInfo;

		public InvocationContext(InvocationInfo invocationInfo):base(invocationInfo)
		{
			this.invocationInfo = invocationInfo;
		}
		
		#region IInvocationContext Members
		public object ConstValue
		{
			get
			{
				// InvocationInfoHelper converts the stored constant to an object instead of
				// returning it as a string.
				return LANSANIA.Server.Definition.Toolkit.InvocationInfoHelper.GetConstValueAsObject(invocationInfo);
			}
		}

		public InvocationType InvocationType
		{
			get
			{
				return invocationInfo.InvocationType;
			}
		}

		public int BaseParameterPosition
		{
			get
			{
				return invocationInfo.BaseParameterPosition;
			}
		}

		public IApplicationContext ApplicationContext
		{
			get
			{
				ConfigurationModelBase cmb = invocationInfo;
				// Climbs one parent at a time; the invocation info must sit somewhere below an
				// ApplicationInfo for the loop to end.
				while(!(cmb is ApplicationInfo))
				{
					cmb = cmb.GetParent();
				}
				return (cmb as ApplicationInfo).Context as IApplicationContext;
			}
		}


		#endregion
	}
}
