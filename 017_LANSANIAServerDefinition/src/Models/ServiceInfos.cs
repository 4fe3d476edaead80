/*
 * Two typed collection wrappers: ServiceInfos over DocumentCollectionBase for ServiceInfo
 * documents, and ProcessIntegrationMethodInfos, which narrows IntegrationMethodInfos to
 * ProcessIntegrationMethodInfo. Each member calls the base and casts its result, so a stored
 * element of another type makes the cast throw InvalidCastException.
 */
using System;
using LANSANIA.Server.Definition.Models.Base;
namespace LANSANIA.Server.Definition.Models
{

	[Serializable]
	public class ServiceInfos : DocumentCollectionBase
	{
		#region Add
		public void Add(ServiceInfo serviceInfo)
		{
			base.Add(serviceInfo);
		}
		#endregion
		#region Indexer
		public new ServiceInfo this [int index]
		{
			get
			{
				return (ServiceInfo)base[index];
			}
		}
		public new ServiceInfo this [string name]
		{
			get
			{
				// Looks up by name through FindDocumentWithName; a null result casts to null.
				return (ServiceInfo)FindDocumentWithName(name);
			}
		}
		#endregion
		#region Clone
		public new ServiceInfos Clone()
		{
			return (ServiceInfos) base.Clone();
		}
		#endregion

	}

	[Serializable]
	public class ProcessIntegrationMethodInfos : IntegrationMethodInfos
	{
		#region Add
		public void Add(ProcessIntegrationMethodInfo integrationMethodProcessInfo)
		{
			base.Add(integrationMethodProcessInfo);
		}
		#endregion
		#region Indexer
		/// <summary>
		/// Unlike ServiceInfos, these indexers also have setters that write straight through to the
		/// base collection.
		/// </summary>
		public new ProcessIntegrationMethodInfo this [int index]
		{
			get
			{
				return (ProcessIntegrationMethodInfo)base[index];
			}
			set
			{
				base[index] = value;
			}
		}
		#endregion
		#region CreateElementInstance
		/// <summary>
		/// Hides the base factory with a typed version; ProcessInfo.DoImportXml uses it to build
		/// the default Start method.
		/// </summary>
		public new ProcessIntegrationMethodInfo CreateElementInstance()
		{
			return (ProcessIntegrationMethodInfo)base.CreateElementInstance();
		}
		#endregion
		#region  Indexer
		public new ProcessIntegrationMethodInfo this [string name]
		{
			get
			{
				return (ProcessIntegrationMethodInfo)base[name];
			}
			set
			{
				base[name] = value;
			}
		}
		#endregion
		#region FindDocumentWithDisplayName
		public ProcessIntegrationMethodInfo FindDocumentWithDisplayName(string displayName)
		{
			return (ProcessIntegrationMethodInfo) base.FindDocumentWithDisplayName(displayName);
		}
		#endregion
		#region Clone
		public new ProcessIntegrationMethodInfos Clone()
		{
			return (ProcessIntegrationMethodInfos) base.Clone();
		}
		#endregion
	}
}
