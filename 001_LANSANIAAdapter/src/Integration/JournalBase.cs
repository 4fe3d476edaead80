using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Context;

namespace LANSANIA.Adapter.Integration
{
	/// <summary>
	/// The base class for all journal components: their integration methods list the changes of
	/// an entity or association since a journal token.
	/// </summary>
	public abstract class JournalBase : MethodComponentBase
	{
		/// <summary>
		/// Instantiates the journal.
		/// </summary>
		/// <param name="parent">The entity or association, which is the parent of the journal.</param>
		protected JournalBase(PersistentComponentBase parent)
			: base(parent)
		{}

		/// <summary>
		/// Provides access to the context of the object.
		/// </summary>
		public new IJournalContext Context
		{
			get
			{
				return base.Context as IJournalContext;
			}
		}

		/// <summary>
		/// The entity or association, which is the parent of the journal.
		/// </summary>
		public new PersistentComponentBase Parent
		{
			get
			{
				return base.Parent as PersistentComponentBase;
			}
		}

		/// <summary>
		/// Runs a journal method.
		/// </summary>
		/// <param name="journalName">The name of the integration method.</param>
		/// <param name="journalToken">The token from which on the changes are listed.</param>
		/// <returns>The iterator over the changes.</returns>
		public virtual IteratorBaseJournal Execute(string journalName, IJournalToken journalToken)
		{
			return Invoke(journalName, new object[] { journalToken }) as IteratorBaseJournal;
		}
	}
}
