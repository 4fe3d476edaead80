using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration.Runtime
{
	/// <summary>
	/// The base class for all synchronization log components.
	/// </summary>
	/// <remarks>
	/// One instance of that class is automatically used by the data integration project
	/// framework when the the incoming processing model is version based and the synchronization
	/// log storage mechanism is configured to be 'Atom'.
	/// </remarks>
	public abstract class SyncLogBase : ComponentBase
	{
		/// <summary>
		/// Initializes the object instance.
		/// </summary>
		/// <param name="collaborationBase">
		/// The parent collaboration instance, which owns this synchronization log.
		/// </param>
		protected SyncLogBase(CollaborationBase collaborationBase)
			: base(collaborationBase)
		{}

		#region Properties

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		/// <value>The context.</value>
		public new ISyncLogContext Context
		{
			get
			{
				// The "as" cast returns null both when no context is set and when the context does
				// not implement ISyncLogContext.
				return base.Context as ISyncLogContext;
			}
		}

		/// <summary>
		/// The parent collaboration instance, which owns this synchronization log.
		/// </summary>
		public new CollaborationBase Parent
		{
			get
			{
				// This is null when the parent is missing or is not a CollaborationBase. The
				// constructor only accepts a CollaborationBase, so the second case cannot come
				// from here.
				return base.Parent as CollaborationBase;
			}
		}
		#endregion

		#region Methods that has to be implemented

		/// <summary>
		/// This method will be called if the properties are passed over in an 'AisDocument'.
		/// </summary>
		/// <param name="propertyPathNames">
		/// The property path names of the inspected 'AisDocument'. You are not allowed to modify
		/// the values in the array because there are not used internally afterwards.
		/// </param>
		public abstract void SetAffectedProperties(string[] propertyPathNames);

		/// <summary>
		/// Determines whether the properties of the AisDocument instance has been changed.
		/// </summary>
		/// <param name="identity">The identity of the document.</param>
		/// <param name="aisDocument">The document to check for internal changes.</param>
		/// <returns>True in case of modified document; otherwise False.</returns>
		public abstract AisBoolean IsModified(Identity identity, AisDocument aisDocument);

		/// <summary>
		/// Checks whether the properties of the document have changed at all. If not, it adds 
		/// the document if it does not exist yet or saves the values if it does exist.
		/// </summary>
		/// <param name="identity">Not used!</param>
		/// <param name="aisDocument">The document to fill with the latest metadata.</param>
		public abstract void Update(Identity identity, AisDocument aisDocument);

		/// <summary>
		/// Resets the current metadata.
		/// </summary>
		public abstract void Reset();
		#endregion
	}
}
