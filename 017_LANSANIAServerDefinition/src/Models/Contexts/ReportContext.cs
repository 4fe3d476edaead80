/*
 * Gives a report access to its ReportInfo through IReportContext. Environment names come straight
 * from the info. Adding, getting and deleting composite reportlets go through the service of the
 * CompositeReportletInfos held by the CollaborationInfo ancestor, and hand back the runtime
 * objects those infos reference. ReportEnvironment resolves the configured application and entity
 * names against that collaboration to reach a live entity.
 */
using System.Reflection;

using System.Runtime.Remoting.Lifetime;

using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Models.Collections;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Integration.Runtime.Collections;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	/// <summary>
	/// This class is a container for all informations available for
	/// a report. These informations are made available to interaction
	/// context of the report.
	/// </summary>
	public class ReportContext : ContextBase, IReportContext
	{
		private ReportInfo reportInfo;

		public ReportContext(ReportInfo reportInfo):base(reportInfo)
		{
			this.reportInfo = reportInfo;
		}

		#region IReportContext Members

		public string EnvironmentApplicationName
		{
			get
			{
				return reportInfo.EnvironmentApplicationName;
			}
		}

		public string EnvironmentEntityName
		{
			get
			{
				return reportInfo.EnvironmentEntityName;
			}
		}

		/// <summary>
		/// Builds a new CompositeReportletInfo, marks its assembly type as Collaboration and passes
		/// it to the collaboration's reportlet service. The reportlet returned is the Reference of
		/// the info the service hands back, which need not be the instance built here.
		/// </summary>
		public CompositeReportletBase AddCompositeReportlet(string name, string displayName, string description, string environmentApplicationName, string environmentEntityName, string componentName, string assemblyName)
		{
			CompositeReportletInfo compositeReportletInfo = new CompositeReportletInfo();
			compositeReportletInfo.Name = name;
			compositeReportletInfo.DisplayName = displayName;
			compositeReportletInfo.Description = description;

			compositeReportletInfo.EnvironmentApplicationName = environmentApplicationName;
			compositeReportletInfo.EnvironmentEntityName = environmentEntityName;
			compositeReportletInfo.ComponentName = componentName;
			compositeReportletInfo.AssemblyName = assemblyName;
			compositeReportletInfo.AssemblyType = LANSANIA.Server.Definition.Services.AssemblyType.Collaboration.ToString();

			// Determine parent collaboration info
			CollaborationInfo collaborationInfo = (CollaborationInfo)reportInfo.GetParent(typeof(CollaborationInfo));
			CompositeReportletInfos compositeReportletInfos = collaborationInfo.CompositeReportletInfos;
			// The add goes through the collection's Service object cast to
			// ICompositeReportletInfoServices, not through the collection itself.
			CompositeReportletInfo createdCompositeReportletInfo = ((ICompositeReportletInfoServices)compositeReportletInfos.Service).AddCompositeReportletInfo(compositeReportletInfo);
			return (CompositeReportletBase)createdCompositeReportletInfo.Reference;	
		}

		/// <summary>
		/// Returns a name value object that is a composite reportlet
		/// based on the name. Null if no entry is found.
		/// </summary>
		/// <param name="name"></param>
		/// <returns></returns>
		public CompositeReportletBase GetCompositeReportlet(string name)
		{
			CollaborationInfo collaborationInfo = (CollaborationInfo)reportInfo.GetParent(typeof(CollaborationInfo));
			CompositeReportletInfos compositeReportletInfos = collaborationInfo.CompositeReportletInfos;
			// The lookup by name goes through the same service, and the reportlet object is the
			// Reference of the info found.
			CompositeReportletInfo compositeReportletInfo = ((ICompositeReportletInfoServices)compositeReportletInfos.Service).GetCompositeReportletInfo(name);
			return (CompositeReportletBase)compositeReportletInfo.Reference;
		}

		public ICompositeReportlets DeleteCompositeReportlet(string name)
		{
			CollaborationInfo collaborationInfo = (CollaborationInfo)reportInfo.GetParent(typeof(CollaborationInfo));
			CompositeReportletInfos compositeReportletInfos = collaborationInfo.CompositeReportletInfos;
			// The service returns the collection as it is after the deletion; the caller gets its
			// ComponentCollection, cast to CompositeReportlets.
			compositeReportletInfos = ((ICompositeReportletInfoServices)compositeReportletInfos.Service).DeleteCompositeReportletInfo(name);
			return (CompositeReportlets)compositeReportletInfos.ComponentCollection;
		}

		public EntityBase ReportEnvironment
		{
			get
			{
				CollaborationInfo currentCollaborationInfo = (CollaborationInfo)reportInfo.GetParent(typeof(CollaborationInfo));
				// For example, if EnvironmentApplicationName names an application the
				// collaboration knows and EnvironmentEntityName names an entity in it, that
				// entity's Reference is returned; a name missing at either level returns null.
				ApplicationInfo applicationInfo = currentCollaborationInfo.ApplicationInfos[reportInfo.EnvironmentApplicationName];
				if (applicationInfo == null)
					return null;
				EntityInfo entityInfo = applicationInfo.EntityInfos[reportInfo.EnvironmentEntityName];
				if (entityInfo == null)
					return null;
				// An entity that is not both referencing and configured also yields null, so
				// callers get either a live entity or null.
				if (entityInfo.IsReferencing && entityInfo.IsConfigured)
				{
					return entityInfo.Reference as EntityBase;
				}
				return null;
			}
		}

		public IIntegrationMethodContexts IntegrationMethodContexts
		{
			get
			{
				// The as-cast returns null if the method infos' context collection does not
				// implement IIntegrationMethodContexts.
				return reportInfo.IntegrationMethodInfos.ContextCollection as IIntegrationMethodContexts;
			}
		}

		public ICollaborationContext CollaborationContext
		{
		    // Unlike the other members, this takes the collaboration to be the report's
		    // grandparent, exactly two levels up, instead of searching for it by type.
		    get { return (reportInfo.GetParent().GetParent() as CollaborationInfo).Context as ICollaborationContext; }
		}

		#endregion
	}
}
