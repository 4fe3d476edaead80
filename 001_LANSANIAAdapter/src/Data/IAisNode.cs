/*
 * Declares the node contract shared by documents, collections and properties, so tree code can
 * walk ChildNodes and climb Parent without knowing the kind. It also declares the event types for
 * a document entering or leaving a collection. Document and collection nodes add a settable ID,
 * and property nodes add a Value and a ReadOnly flag.
 */
using System;
using LANSANIA.Adapter.Data.Definition;

namespace LANSANIA.Adapter.Data
{
	/// <summary>
	/// A node of a data tree: a document, a document collection or a property.
	/// </summary>
	public interface IAisNode
	{
		string Name { get; }
		string Caption { get; }
		string Description { get; }
		AisNodeType Type { get; }
		bool HasChildNodes { get; }
		AisNodeCollection ChildNodes { get; }
		/// <summary>
		/// The three change flags have setters, so callers can mark or reset a node's state
		/// directly.
		/// </summary>
		bool Added { get; set; }
		bool Updated { get; set; }
		bool Deleted { get; set; }
		void Clear();
		IAisNode Parent { get; }
		object Tag { get; set; }
	}

	public interface IAisDocument : IAisNode
	{
		string ID { get; set; }
		/// <summary>
		/// Typed as the AisProperty of this document, not as the AisPropertyType of its definition.
		/// </summary>
		AisProperty PrimaryIdentity { get; }
		AisPropertyCollection Properties { get; }
	}

	public interface IAisDocumentCollection : IAisNode
	{
		string ID { get; set; }
	}

	public interface IAisProperty : IAisNode
	{
		object Value { get; set; }
		bool ReadOnly { get; }
	}

	public delegate void AisDocumentChangedEventHandler(object sender, AisDocumentChangedEventArgs args);

	public delegate void AisDocumentCollectionChangedEventHandler(object sender, AisDocumentCollectionChangedEventArgs args);

	/// <summary>
	/// A document added to or removed from a collection.
	/// </summary>
	[Serializable()]
	public class AisDocumentCollectionChangedEventArgs : EventArgs
	{
		private AisDataAction aisDataAction;
		private AisDocument aisDocument;

		public AisDocumentCollectionChangedEventArgs(AisDataAction aisDataAction, AisDocument aisDocument)
		{
			this.aisDataAction = aisDataAction;
			this.aisDocument = aisDocument;
		}

		public AisDataAction DataAction
		{
			get { return this.aisDataAction; }
		}

		public AisDocument Document
		{
			get { return this.aisDocument; }
		}
	}
}
