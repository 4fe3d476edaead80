using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;
using LANSANIA.Adapter.Integration.Resources;

namespace LANSANIA.Adapter.Integration.Runtime
{
	/// <summary>
	/// Implements persistent gateway functionality.
	/// </summary>
	public abstract class PersistentComponentBase : ComponentBase
	{
		/// <summary>
		/// The constructor is internal, so only derived bases inside this assembly, such as
		/// AssociationBase, can derive from this class directly.
		/// </summary>
		internal PersistentComponentBase(ComponentBase parent)
			: base(parent)
		{}

		#region Properties

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		/// <value>The context.</value>
		public new IPersistentComponentContext Context
		{
			get
			{
				// This is null when no context is set or when the context is not an
				// IPersistentComponentContext.
				return base.Context as IPersistentComponentContext;
			}
		}
		#endregion

		#region Pure virtual methods must be implemented

		/// <summary>
		/// Creates a code generation ready new document instance.
		/// </summary>
		/// <returns>A document sample instance.</returns>
		public abstract AisDocument GetDocumentSample();

		/// <summary>
		/// Creates an 'AisDocument' instance that serves as a template of the send and receive 'AisDocument' instance.
		/// </summary>
		/// <returns>A document template instance.</returns>
		public abstract AisDocument GetDocumentTemplate();

		/// <summary>
		/// Specified the identity provider which handles identities within the scope of this collaboration only.
		/// If you return 'null' the identity provider is not used at all. In case of an implementation of a 
		/// sending collaboration that is only supporting web service exposeures you can return 'null', 
		/// too.
		/// </summary>
		/// <value>The identity provider or null.</value>
		public abstract IIdentityProvider IdentityProvider
		{
			get;
		}
		#endregion

		#region Virtual methods that have to be implemented dependent on the message exchange pattern

		/// <summary>
		/// Ensures that a document which is identified by its <i>Identity</i> exists in the 
		/// underlying database.
		/// </summary>
		/// <param name="identity">The identity of the document.</param>
		/// <returns>True if the document exists; otherwise, false.</returns>
		/// <exception cref="AisDataGatewayException">Base gateway exception.</exception>
		/// <exception cref="PermanentException">Gateway exception that is not cacheable.</exception>
		/// <exception cref="TransientException">Gateway exception that is cacheable.</exception>
		/// <exception cref="OperationNotSupportedException">
		/// Occures during runtime because the used adapter component does not implement that 
		/// function properly.
		/// </exception>
		public virtual bool Exists(Identity identity)
		{
			// Every default operation throws OperationNotSupportedException. A derived class
			// supports an operation only by overriding it.
			throw new OperationNotSupportedException("Exist", Resource_OperationNotSupportedException_NotSupported.GetString(Name, "Exist"));
		}

		/// <summary>
		/// Adds a document to the underlying database.
		/// </summary>
		/// <param name="aisDocument">The document instance.</param>
		/// <returns>The identity of the document that has been added to the underlying database.</returns>
		/// <exception cref="AisDataGatewayException">Base gateway exception.</exception>
		/// <exception cref="PermanentException">Gateway exception that is not cacheable.</exception>
		/// <exception cref="TransientException">Gateway exception that is cacheable.</exception>
		/// <exception cref="OperationNotSupportedException">
		/// Occures during runtime because the used adapter component does not implement that 
		/// function properly.
		/// </exception>
		public virtual Identity Add(AisDocument aisDocument)
		{
			// Name reads from the context, so calling this before a context is set throws
			// ContextException instead of OperationNotSupportedException.
			throw new OperationNotSupportedException("Add", Resource_OperationNotSupportedException_NotSupported.GetString(Name, "Add"));
		}

		/// <summary>
		/// Updates a document that is identified by its <i>identity</i> in the underlying database.
		/// </summary>
		/// <param name="identity">The identity of the document.</param>
		/// <param name="aisDocument">The new document instance.</param>
		/// <exception cref="AisDataGatewayException">Base gateway exception.</exception>
		/// <exception cref="PermanentException">Gateway exception that is not cacheable.</exception>
		/// <exception cref="TransientException">Gateway exception that is cacheable.</exception>
		/// <exception cref="OperationNotSupportedException">
		/// Occures during runtime because the used adapter component does not implement that 
		/// function properly.
		/// </exception>
		public virtual void Update(Identity identity, AisDocument aisDocument)
		{
			throw new OperationNotSupportedException("Update", Resource_OperationNotSupportedException_NotSupported.GetString(Name, "Update"));
		}

		/// <summary>
		/// Deletes a document from the underlying database.
		/// </summary>
		/// <param name="identity">The identity of the document to remove.</param>
		/// <exception cref="AisDataGatewayException">Base gateway exception.</exception>
		/// <exception cref="PermanentException">Gateway exception that is not cacheable.</exception>
		/// <exception cref="TransientException">Gateway exception that is cacheable.</exception>
		/// <exception cref="OperationNotSupportedException">
		/// Occures during runtime because the used adapter component does not implement that 
		/// function properly.
		/// </exception>
		public virtual void Delete(Identity identity)
		{
			throw new OperationNotSupportedException("Delete", Resource_OperationNotSupportedException_NotSupported.GetString(Name, "Delete"));
		}

		/// <summary>
		/// Gets a document which that is identified by its <i>identity</i> from the underlying database.
		/// </summary>
		/// <param name="identity">The identity of the document to retrieve.</param>
		/// <returns>The document that has been read from the underlying database.</returns>
		/// <exception cref="AisDataGatewayException">Base gateway exception.</exception>
		public virtual AisDocument GetDocument(Identity identity)
		{
			// Its message is built from Name, so like the other defaults it requires a context to
			// be set.
			throw new OperationNotSupportedException("GetDocument", Resource_OperationNotSupportedException_NotSupported.GetString(Name, "GetDocument"));
		}
		#endregion

		#region Specific components

		/// <summary>
		/// Access all existing journal instances.
		/// </summary>
		public IJournals Journals
		{
			get
			{
				// GetContext throws when no context is set. A context of the wrong kind makes the
				// "as" cast yield null, and the member access then throws NullReferenceException.
				return ((GetContext()) as IPersistentComponentContext).Journals;
			}
		}

		/// <summary>
		/// Provides access to all query instances.
		/// </summary>
		public IQueries Queries
		{
			get
			{
				return ((GetContext()) as IPersistentComponentContext).Queries;
			}
		}

		/// <summary>
		/// Provides access to all service instances.
		/// </summary>
		public IServices Services
		{
			get
			{
				return ((GetContext()) as IPersistentComponentContext).Services;
			}
		}
		#endregion
	}
}
