/*
 * Runtime view of one composite reportlet definition. Name properties read through to the
 * CompositeReportletInfo, while the environment entity, method contexts and collaboration context
 * are reached by walking from the info to its parents and their collections.
 */
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Server.Definition.Toolkit;
using LANSANIA.Server.Definition.Resources;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class CompositeReportletContext : ContextBase, 
		ICompositeReportletContext
	{
		private CompositeReportletInfo compositeReportletInfo;

		public CompositeReportletContext(CompositeReportletInfo compositeReportletInfo) : base (compositeReportletInfo)
		{
			this.compositeReportletInfo = compositeReportletInfo;
		}

		public string EnvironmentApplicationName
		{
			get{return compositeReportletInfo.EnvironmentApplicationName;}
		}

		public string EnvironmentEntityName
		{
			get{return compositeReportletInfo.EnvironmentEntityName;}
		}

		public EntityBase CompositeReportletEnvironment
		{
			get
			{
				// Resolves the entity in steps: nearest CollaborationInfo ancestor, then the
				// application named by EnvironmentApplicationName, then that application's entity.
				// A missing application or entity, an entity not both referencing and configured,
				// or a Reference that is not an EntityBase all give null.
				CollaborationInfo collaborationInfo = (CollaborationInfo)compositeReportletInfo.GetParent(typeof(CollaborationInfo));
				ApplicationInfo applicationInfo = collaborationInfo.ApplicationInfos[compositeReportletInfo.EnvironmentApplicationName];
				if (applicationInfo == null)
				{
					return null;
				}

				EntityInfo entityInfo = applicationInfo.EntityInfos[compositeReportletInfo.EnvironmentEntityName];
				if (entityInfo == null)
				{
					return null;
				}

				if (entityInfo.IsReferencing && entityInfo.IsConfigured)
				{
					return entityInfo.Reference as EntityBase;
				}
				return null;
			}
		}

		public IIntegrationMethodContexts IntegrationMethodContexts
		{
			get{return compositeReportletInfo.IntegrationMethodInfos.ContextCollection as IIntegrationMethodContexts;}
		}

		public ICollaborationContext CollaborationContext
		{
			// Takes the grandparent instead of searching ancestors by type, so this expects the
			// reportlet to sit exactly two levels below a CollaborationInfo.
			get{return (compositeReportletInfo.GetParent().GetParent() as CollaborationInfo).Context as ICollaborationContext;}
		}
	}
}
