/*
 * Runtime view of one transformation between a source entity and a target entity. Name, schema,
 * XML and file properties read straight from the TransformationInfo. SourceEntity, TargetEntity
 * and the two sync log properties resolve the stored names against the owning collaboration's
 * runtime applications and sync logs on every access. They throw, rather than return null, when a
 * name is empty or no match is found.
 */
using System;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Server.Definition.Models.Contexts
{
	public class TransformationContext : ContextBase, 
		ITransformationContext
	{
		private TransformationInfo transformationInfo;

		public TransformationContext(TransformationInfo transformationInfo) : base (transformationInfo)
		{
			this.transformationInfo = transformationInfo;
		}

		public string SourceApplicationName
		{
			get {return transformationInfo.SourceApplication;}
		}

		public string SourceEntityName
		{
			get {return transformationInfo.SourceEntity;}
		}

		public string SourceDocumentSchema
		{
			get {return transformationInfo.SourceDocumentSchema;}
		}

		public string SourceSyncLogName
		{
			get {return transformationInfo.SourceSyncLogName;}
		}

		public string TargetApplicationName
		{
			get {return transformationInfo.TargetApplication;}
		}

		public string TargetEntityName
		{
			get {return transformationInfo.TargetEntity;}
		}

		public string TargetDocumentSchema
		{
			get {return transformationInfo.TargetDocumentSchema;}
		}

		public string TargetSyncLogName
		{
			get {return transformationInfo.TargetSyncLogName;}
		}

		public string TransformationXml
		{
			get {return transformationInfo.TransformationXml;}
		}

		public string ShadowFile
		{
			get {return transformationInfo.ShadowFile;}
		}

		/// <summary>
		/// Returned as the raw int stored on the info; no mapping to a language is made here.
		/// </summary>
		public int CodeLanguage
		{
			get{ return transformationInfo.CodeLanguage;}
		}

		public EntityBase SourceEntity
		{
			get {return GetEntity(transformationInfo.SourceApplication, transformationInfo.SourceEntity);}
		}

		public SyncLogBase SourceSyncLog
		{
			get {return GetSyncLog(transformationInfo.SourceSyncLogName);}
		}

		public EntityBase TargetEntity
		{
			get {return GetEntity(transformationInfo.TargetApplication, transformationInfo.TargetEntity);}
		}

		public SyncLogBase TargetSyncLog
		{
			get {return GetSyncLog(transformationInfo.TargetSyncLogName);}
		}

		public ICollaborationContext CollaborationContext
		{
			// Expects the transformation to sit two levels below a CollaborationInfo. GetEntity
			// and GetSyncLog both go through this property, so every entity and sync log lookup
			// depends on that layout.
			get{return (transformationInfo.GetParent().GetParent() as CollaborationInfo).Context as ICollaborationContext;}
		}

		// Gets the entity, based on collaboration, application and entity names
		private EntityBase GetEntity(string applicationName, string entityName)
		{
			ITransformationContext thisTransformationContext;
			ICollaborationContext collaborationContext;
			thisTransformationContext = this;
			// The collaboration context is fetched before the names are checked, so a failure in
			// the parent chain surfaces ahead of any ArgumentException.
			collaborationContext = thisTransformationContext.CollaborationContext;
			
			// Only null and the empty string are rejected here; a name made of spaces is passed on
			// to the lookup below.
			if (applicationName == null || string.Empty.Equals(applicationName))
			{
				throw new ArgumentException("Internal error: Application name undefined","applicationName");
			}
			
			if (entityName == null || string.Empty.Equals(entityName))
			{
				throw new ArgumentException("Internal error: Entity name undefined","entityName");
			}
			
			// A null from either lookup is turned into an ApplicationException naming what is
			// missing, so SourceEntity and TargetEntity never return null.
			AdapterBase adapter = collaborationContext.Applications[applicationName];
			if (adapter == null)
			{
				throw new ApplicationException("Internal error: Application ("+applicationName+") not found.");
			}

			EntityBase entity = adapter.Entities[entityName];
			if (entity == null)
			{
				throw new ApplicationException("Internal error: Entity ("+entityName+") not found.");
			}
			
			return entity;
		}


        private SyncLogBase GetSyncLog(string syncLogName)
        {
            ITransformationContext thisTransformationContext = this as ITransformationContext;
            ICollaborationContext collaborationContext = thisTransformationContext.CollaborationContext;

            // Same checks as GetEntity, applied to a single name. An empty SourceSyncLogName or
            // TargetSyncLogName therefore makes the matching property throw ArgumentException.
            if (syncLogName == null || string.Empty.Equals(syncLogName))
            {
                throw new ArgumentException("Internal error: SyncLog name invalid", nameof(syncLogName));
            }

            SyncLogBase syncLog = collaborationContext.SyncLogs[syncLogName];
            if (syncLog == null)
            {
                throw new ApplicationException("Internal error: SyncLog (" + syncLogName + ") not found.");
            }

            return syncLog;
        }
    }
}
