using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all transformation components: a transformation merges a document of
	/// its source entity into a document of its target entity and keeps the synchronization logs
	/// of both sides.
	/// </summary>
	public abstract class TransformationBase : ComponentBase
	{
		/// <summary>
		/// Instantiates the transformation.
		/// </summary>
		/// <param name="collaborationBase">The collaboration, which is the parent of the transformation.</param>
		protected TransformationBase(CollaborationBase collaborationBase)
			: base(collaborationBase)
		{}

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		public new ITransformationContext Context
		{
			get
			{
				return base.Context as ITransformationContext;
			}
		}

		/// <summary>
		/// The collaboration, which is the parent of the transformation.
		/// </summary>
		public new CollaborationBase Parent
		{
			get
			{
				return base.Parent as CollaborationBase;
			}
		}

		/// <summary>
		/// The source entity.
		/// </summary>
		public EntityBase SourceEntity
		{
			get
			{
				return ((ITransformationContext)GetContext()).SourceEntity;
			}
		}

		/// <summary>
		/// The target entity.
		/// </summary>
		public EntityBase TargetEntity
		{
			get
			{
				return ((ITransformationContext)GetContext()).TargetEntity;
			}
		}

		/// <summary>
		/// Merges the source document into the target document.
		/// </summary>
		/// <param name="sourceDocument">The document of the source entity.</param>
		/// <param name="targetDocument">The document of the target entity; it may be replaced.</param>
		public abstract void Merge(AisDocument sourceDocument, ref AisDocument targetDocument);

		/// <summary>
		/// The property paths of the source document that the transformation reads.
		/// </summary>
		protected abstract string[] AffectedSourceProperties
		{
			get;
		}

		/// <summary>
		/// The property paths of the target document that the transformation writes.
		/// </summary>
		protected abstract string[] AffectedTargetProperties
		{
			get;
		}

		/// <summary>
		/// Checks a source document before it is compared with or written to the synchronization log.
		/// </summary>
		/// <param name="sourceDocument">The source document.</param>
		protected virtual void ValidateSourceDocument(AisDocument sourceDocument)
		{
		}

		/// <summary>
		/// Checks a target document before it is written to the synchronization log.
		/// </summary>
		/// <param name="targetDocument">The target document.</param>
		protected virtual void ValidateTargetDocument(AisDocument targetDocument)
		{
		}

		/// <summary>
		/// Determines whether the affected source properties of a document have changed since
		/// the source synchronization log was last updated.
		/// </summary>
		/// <param name="identity">The identity of the source document.</param>
		/// <param name="aisDocument">The source document.</param>
		/// <returns>True when the document has to be transformed.</returns>
		public AisBoolean IsModified(Identity identity, AisDocument aisDocument)
		{
			ValidateSourceDocument(aisDocument);
			SyncLogBase syncLog = ((ITransformationContext)GetContext()).SourceSyncLog;
			syncLog.SetAffectedProperties(AffectedSourceProperties);
			return syncLog.IsModified(identity, aisDocument);
		}

		/// <summary>
		/// Stores the affected source properties of a document in the source synchronization log.
		/// </summary>
		/// <param name="identity">The identity of the source document.</param>
		/// <param name="aisDocument">The source document.</param>
		public void UpdateSourceSyncLog(Identity identity, AisDocument aisDocument)
		{
			ValidateSourceDocument(aisDocument);
			SyncLogBase syncLog = ((ITransformationContext)GetContext()).SourceSyncLog;
			syncLog.SetAffectedProperties(AffectedSourceProperties);
			syncLog.Update(identity, aisDocument);
		}

		/// <summary>
		/// Stores the affected target properties of a document in the target synchronization log.
		/// </summary>
		/// <param name="identity">The identity of the target document.</param>
		/// <param name="aisDocument">The target document.</param>
		public void UpdateTargetSyncLog(Identity identity, AisDocument aisDocument)
		{
			ValidateTargetDocument(aisDocument);
			SyncLogBase syncLog = ((ITransformationContext)GetContext()).TargetSyncLog;
			syncLog.SetAffectedProperties(AffectedTargetProperties);
			syncLog.Update(identity, aisDocument);
		}
	}
}
