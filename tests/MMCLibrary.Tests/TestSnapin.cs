/*
 * Defines a small snap-in for the console tests: an attribute giving its name, provider and
 * version, a snap-in whose root is TestRootNode, and an about description. The root adds two
 * children the first time it expands. It has a "Say hello" command that counts calls and a runtime
 * property page of type TestPage. It also counts applied pages and keeps the last wizard-closed
 * arguments so tests can check them. The form node shows TestForm in the result pane, and the item
 * node supplies its column texts.
 */
using System;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration.UI;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using MenuItem = LANSANIA.MMC.Library.MenuItem;

namespace MMCLibrary.Tests
{
	public class TestSnapinAttribute : SnapInAttribute
	{
		/// <summary>
		/// Fills the base attribute's fields, since the attribute takes no constructor arguments.
		/// </summary>
		public TestSnapinAttribute() { name = "Test snap-in"; provider = "Tests"; version = "1.0"; }
	}

	[TestSnapin]
	public class TestSnapin : SnapinBase
	{
		public TestSnapin() { RootNode = new TestRootNode(this); }
	}

	[AboutSnapIn(typeof(TestSnapin))]
	public class TestSnapinAbout : SnapInAbout
	{
		public TestSnapinAbout() { Description = "About the test snap-in"; }
	}

	/// <summary>Root: builds its children on expand, has a menu command and a property page.</summary>
	public class TestRootNode : ScopeHeaderNode
	{
		public int Hellos;
		public TestRootNode(SnapinBase snapin) : base(snapin)
		{
			DisplayName = "Test root";
			Headers.Add(new MMCColumnHeader("Name", ColumnHeaderFormat.Left, 150));
			Headers.Add(new MMCColumnHeader("Kind", ColumnHeaderFormat.Left, 100));
			// The delegate receives the node the command runs on and casts it to the root, so the
			// command only works on this node type.
			AddTopMenuItem(new MenuItem("Say hello", "Counts hellos", delegate(object item, BaseNode node) { ((TestRootNode) node).Hellos++; }));
			MMC_Verbs |= MMC_VERB.Refresh;
			supportRunTimePropertyPages = true;
		}

		public int Applied;
		/// <summary>
		/// Exposes the base's propertySheet field so tests can reach the open sheet's pages and
		/// buttons and see it become null once the sheet closes.
		/// </summary>
		public PropertySheet Sheet { get { return propertySheet; } }
		public WizardPageEventArgs WizardClosed;

		protected override void CreateRuntimePropertyPages()
		{
			AddPropertyPage("General", typeof(TestPage));
		}

		public override void OnPropertyPageApplied(object sender, EventArgs e)
		{
			Applied++;
		}

		public override void OnWizardPageClosed(object sender, EventArgs e)
		{
			// The cast expects the base to pass WizardPageEventArgs and throws
			// InvalidCastException otherwise.
			WizardClosed = (WizardPageEventArgs) e;
		}

		public override void OnExpand()
		{
			// The flag stops the two children from being inserted again on later expands.
			if (!childsInitialized)
			{
				InsertItem(new TestFormNode(Snapin));
				InsertItem(new TestItemNode(Snapin, "Item one"));
				childsInitialized = true;
			}
			base.OnExpand();
		}
	}

	public class TestFormNode : FormNode
	{
		public TestFormNode(SnapinBase snapin) : base(snapin)
		{
			DisplayName = "Form node";
			controlType = typeof(TestForm);
			// Marked as initialized from the start, so the form node never builds children.
			childsInitialized = true;
		}
	}

	public class TestForm : UserControl, ISnapinLink
	{
		private BaseNode node;
		/// <summary>
		/// Setting the context also adds a label naming the node, so each assignment adds another
		/// label.
		/// </summary>
		public BaseNode ContextNode { get { return node; } set { node = value; Controls.Add(new Label { Text = "Form of " + value.DisplayName, AutoSize = true }); } }
	}

	public class TestItemNode : ResultListNode
	{
		public TestItemNode(SnapinBase snapin, string name) : base(snapin) { DisplayName = name; }
		/// <summary>
		/// Column 0 shows the node's name; every other column shows the fixed text the console test
		/// checks.
		/// </summary>
		protected override string GetResultPaneName(int column) { return column == 0 ? DisplayName : "result item"; }
	}
}

namespace MMCLibrary.Tests
{
	/// <summary>A page that is valid with a non-empty name and stores it on apply; the name "fail" fails to apply.</summary>
	public class TestPage : UserControl, IPropertyPageContext
	{
		/// <summary>
		/// Static so the tests can read it after the sheet and its page are gone.
		/// </summary>
		public static string Stored;
		public TextBox Box = new TextBox();
		private PropertyPage page;

		public TestPage() { Controls.Add(Box); Size = new System.Drawing.Size(300, 200); }

		public PropertyPage PropertyPage
		{
			get { return page; }
			set
			{
				page = value;
				page.OnValidateEvent += delegate(object s, EventArgs e) { ((ValidateEventArgs) e).Valid = Box.Text.Length > 0; };
				// The exception for "fail" is what the sheet is expected to survive, staying open
				// with Apply enabled.
				page.OnApplyEvent += delegate { if (Box.Text == "fail") throw new InvalidOperationException("apply failed"); Stored = Box.Text; };
				// Every edit enables Apply, including the edit that empties the box.
				Box.TextChanged += delegate { page.ActivateApply(); };
			}
		}
	}
}
