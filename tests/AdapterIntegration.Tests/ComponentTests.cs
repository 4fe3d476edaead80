/*
 * Tests the integration runtime's components, namely adapter, entity, query, journal and process,
 * wired together the way the server does it, with their contexts built as proxies by Stub. The
 * constructor creates one Shop adapter, a Customers entity holding documents 1..3, and query and
 * journal components whose contexts list only Above and Since. The entity's context hands out
 * those two components, and the collaboration's context finds the Shop adapter. Each test calls
 * through Execute, which dispatches to a public method by name, and turns the returned identities
 * back into the entity's documents.
 */
using System;
using System.Collections.Generic;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Adapter.Integration.Runtime.Collections;
using LANSANIA.Adapter.Integration.Runtime.Context;
using Xunit;

namespace AdapterIntegration.Tests
{
	/// <summary>
	/// A minimal adapter; the base constructor ties it to the collaboration.
	/// </summary>
	public class Shop : AdapterBase
	{
		public Shop(CollaborationBase collaboration) : base(collaboration) {}
		public override void Dispose() {}
	}

	/// <summary>An entity holding customers 1..3; it is its own identity provider.</summary>
	public class Customers : EntityBase, IIdentityProvider
	{
		/// <summary>
		/// Each key holds its own document instance, so tests can check by reference which document
		/// an identity resolves to.
		/// </summary>
		public readonly Dictionary<int, AisDocument> Store = new Dictionary<int, AisDocument>();
		public Customers(AdapterBase adapter) : base(adapter)
		{
			for (int i = 1; i <= 3; i++) Store[i] = new AisDocument(new AisDocumentType("Customer"));
		}
		/// <summary>
		/// The identities name this entity as their provider, so their text reads
		/// "Shop.CustomerID:" followed by the value.
		/// </summary>
		public Identity Id(int value) { return new Identity(this, value); }
		/// <summary>
		/// The identity's value is unboxed as the int key; a key missing from Store makes the
		/// dictionary throw KeyNotFoundException.
		/// </summary>
		public override AisDocument GetDocument(Identity identity) { return Store[(int)identity.Value.Value]; }
		public override bool Exists(Identity identity) { return Store.ContainsKey((int)identity.Value.Value); }
		public override AisDocument GetDocumentSample() { return null; }
		public override AisDocument GetDocumentTemplate() { return null; }
		public override AisDocument GetThumbnailSample() { return null; }
		public override AisDocument GetThumbnailTemplate() { return null; }
		public override IIdentityProvider IdentityProvider { get { return this; } }
		public IdentityProviderName IdentityProviderName { get { return new IdentityProviderName("Shop", "CustomerID"); } }
		public Type IdentityValueType { get { return typeof(int); } }
		public string GetIdentityDescription(Identity identity) { return identity.ToString(); }
		public IteratorBaseIdentity GetIdentityIterator() { return null; }
		public IteratorBaseIdentity GetIdentityIterator(Identity start, int max) { return null; }
		public int NumberOfIdentities { get { return Store.Count; } }
		public override void Dispose() {}
	}

	/// <summary>
	/// Walks a fixed list of identities: Read advances, so Identity is only meaningful after Read
	/// has returned true. Token is always null.
	/// </summary>
	public class Changes : IteratorBaseJournal
	{
		readonly IEnumerator<Identity> identities;
		public Changes(IEnumerable<Identity> identities) { this.identities = identities.GetEnumerator(); }
		public override bool Read() { return identities.MoveNext(); }
		public override Identity Identity { get { return identities.Current; } }
		public override IJournalToken Token { get { return null; } }
		public override void Dispose() {}
	}

	public class CustomerQueries : QueryBase
	{
		public CustomerQueries(EntityBase entity) : base(entity) {}
		Customers Customers { get { return (Customers)Parent; } }

		/// <summary>
		/// The IntegrationMethod attribute marks Above as callable by name; the method context
		/// invokes it by reflection with the arguments given to Execute.
		/// </summary>
		[IntegrationMethod]
		public IteratorBase Above(int minimum)
		{
			List<Identity> list = new List<Identity>();
			// With minimum 1 and keys 1..3, only keys 2 and 3 pass.
			foreach (int key in Customers.Store.Keys) if (key > minimum) list.Add(Customers.Id(key));
			return new Changes(list);
		}
		public override void Dispose() {}
	}

	public class Token : IJournalToken
	{
		public object Value { get; set; }
	}

	public class CustomerJournals : JournalBase
	{
		public CustomerJournals(EntityBase entity) : base(entity) {}

		[IntegrationMethod]
		public IteratorBaseJournal Since(IJournalToken token)
		{
			// The token's value is taken as a customer key, so a token of 3 yields one identity,
			// customer 3.
			return new Changes(new[] { ((Customers)Parent).Id((int)token.Value) });
		}
		public override void Dispose() {}
	}

	public class Import : ProcessBase
	{
		public bool Started;
		public Import(CollaborationBase collaboration) : base(collaboration) {}
		/// <summary>
		/// The flag is set only if the collaboration's Applications lookup finds "Shop".
		/// </summary>
		public override void Start() { Started = Parent.Applications["Shop"] != null; }
		public override void Dispose() {}
	}

	public class ComponentTests
	{
		/// <summary>
		/// xUnit builds a new ComponentTests for every test, so this collaboration and the setup
		/// below are fresh each time.
		/// </summary>
		readonly CollaborationBase collaboration = new CollaborationBase();
		readonly Customers customers;

		public ComponentTests()
		{
			Shop shop = new Shop(collaboration);
			customers = new Customers(shop);
			// Contexts are set after construction through ComponentBase.Context; this one lists
			// only "Above", so any other method name fails.
			CustomerQueries queries = Stub.Set(new CustomerQueries(customers), Stub.Of<IQueryContext>(
				"get_Name", "CustomerQueries", "get_IntegrationMethodContexts", Stub.Methods("Above")));
			CustomerJournals journals = Stub.Set(new CustomerJournals(customers), Stub.Of<IJournalContext>(
				"get_Name", "CustomerJournals", "get_IntegrationMethodContexts", Stub.Methods("Since")));
			// The Queries and Journals indexers ignore the requested name and always return the
			// one component.
			Stub.Set(customers, Stub.Of<IEntityContext>("get_Name", "Customers",
				"get_Queries", Stub.Of<IQueries>("get_Item", (Func<object[], object>)(a => queries)),
				"get_Journals", Stub.Of<IJournals>("get_Item", (Func<object[], object>)(a => journals))));
			Stub.Set(shop, Stub.Of<IApplicationContext>("get_Name", "Shop"));
			// The Applications indexer gives the shop for "Shop" and null for any other name.
			collaboration.Context = Stub.Of<ICollaborationContext>("get_Name", "Collaboration",
				"get_Applications", Stub.Of<IApplications>("get_Item", (Func<object[], object>)(a => "Shop".Equals(a[0]) ? shop : null)));
		}

		[Fact]
		public void EntityMethodsReturnTheEntitysDocuments()
		{
			List<AisDocument> documents = new List<AisDocument>();
			// Above(1) yields identities 2 and 3; the using disposes the iterator even if an
			// assertion fails.
			using (IteratorBase iterator = customers.Queries["CustomerQueries"].Execute("Above", 1))
				while (iterator.Read()) documents.Add(customers.GetDocument(iterator.Identity));
			Assert.Equal(new[] { customers.Store[2], customers.Store[3] }, documents);

			IteratorBaseJournal journal = customers.Journals["CustomerJournals"].Execute("Since", new Token { Value = 3 });
			Assert.True(journal.Read());
			Assert.Same(customers.Store[3], customers.GetDocument(journal.Identity));
		}

		[Fact]
		public void UnknownMethodAndMissingContextFail()
		{
			// "Below" is not in the context's method list, so Execute throws with a message naming
			// both the component and the method.
			OperationNotSupportedException e = Assert.Throws<OperationNotSupportedException>(() => customers.Queries["CustomerQueries"].Execute("Below", 1));
			Assert.Equal("The component 'CustomerQueries' has no integration method 'Below'.", e.Message);
			// A component whose context was never set cannot execute and throws ContextException
			// naming the component.
			ContextException c = Assert.Throws<ContextException>(() => new CustomerQueries(customers).Execute("Above", 1));
			Assert.Contains("CustomerQueries", c.Message);
			// Inherited persistent defaults report the missing operation by the entity's name.
			Assert.Contains("Customers", Assert.Throws<OperationNotSupportedException>(() => customers.Delete(customers.Id(1))).Message);
		}

		[Fact]
		public void ProcessExecuteRunsStart()
		{
			Import import = Stub.Set(new Import(collaboration), Stub.Of<IProcessContext>("get_Name", "Import",
				"get_ProcessIntegrationMethodContexts", Stub.Methods<IProcessIntegrationMethodContexts, IProcessIntegrationMethodContext>("Start")));
			import.Execute("Start", new object[0]);
			Assert.True(import.Started);
			// Stop is not listed, so Execute fails even with null arguments.
			Assert.Throws<OperationNotSupportedException>(() => import.Execute("Stop", null));
		}

		[Fact]
		public void IdentityProviderNameRoundTrips()
		{
			IdentityProviderName name = new IdentityProviderName("Front.Office", "AccountID");
			// The text form parses back to an equal name and contains no colon, since a colon
			// separates provider from value in an identity's text.
			Assert.Equal(name, IdentityProviderName.Parse(name.ToString()));
			Assert.DoesNotContain(":", name.ToString());
			// 017 splits an identity's text on ':' into provider and value.
			Assert.Equal(new[] { "Shop.CustomerID", "7" }, customers.Id(7).ToString().Split(':'));
			// A name without a dot cannot be split into its two parts and throws FormatException.
			Assert.Throws<FormatException>(() => IdentityProviderName.Parse("NoDot"));
		}
	}
}
