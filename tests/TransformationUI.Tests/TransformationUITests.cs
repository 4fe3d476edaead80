/*
 * Drives the WinForms transformation designer end to end by running its modal entry points inside
 * Drive, whose timers hand each newly visible form to a handler once. Handlers act as a user
 * would: Menu clicks menu paths, Press and ChooseFile answer dialogs, Find locates controls, and
 * Map draws a link from a left-tree source field to a right-tree target field. New opens a
 * Person-to-Contact transformation, gives the DesignerForm to the test's work and then closes it,
 * answers message boxes with Yes, and passes other windows to a second handler. Assertions check
 * the DesignerResult or captured state after the modal call returns.
 */
using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using LANSANIA.Adapter.Data;
using LANSANIA.Adapter.Data.Definition;
using LANSANIA.Adapter.Data.Types;
using LANSANIA.Adapter.Integration;
using LANSANIA.Functoids;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Transformation;
using LANSANIA.Transformation.Data;
using LANSANIA.Transformation.UI;
using LANSANIA.Transformation.UI.Controls;
using LANSANIA.Transformation.UI.ExpressionEditor;
using Syncfusion.Windows.Forms.Tools;
using Transformation.Tests;
using Xunit;

namespace TransformationUI.Tests
{
	public class TransformationUITests
	{
		/// <summary>
		/// Field looks up these property texts, First and Last, as source fields.
		/// </summary>
		static AisDocument Person()
		{
			AisDocumentType type = new AisDocumentType("Person");
			type.PropertyTypes.Add("First", AisValueType.String);
			type.PropertyTypes.Add("Last", AisValueType.String);
			return new AisDocument(type);
		}

		/// <summary>
		/// Name and Mobile are the target fields the tests map onto.
		/// </summary>
		static AisDocument Contact()
		{
			AisDocumentType type = new AisDocumentType("Contact");
			type.PropertyTypes.Add("Name", AisValueType.String);
			type.PropertyTypes.Add("Mobile", AisValueType.String);
			return new AisDocument(type);
		}

		/// <summary>
		/// Runs open (which shows a modal window) while timers hand every window that comes up,
		/// once, to handle, the way a user would answer it. A window's handler may open further
		/// modal windows; a new timer watches for them meanwhile, as a busy timer does not tick.
		/// </summary>
		static void Drive(Action open, Action<Form> handle)
		{
			// seen is shared by every timer so each form is handled once, and timers collects
			// every timer Watch creates so the finally block disposes all of them.
			ArrayList seen = new ArrayList(), timers = new ArrayList();
			Watch(seen, timers, handle);
			// open blocks in a modal message loop; the Windows Forms timers still tick there
			// because they run on that UI thread's loop.
			try { open(); }
			finally { foreach (Timer timer in timers) timer.Dispose(); }
		}

		static void Watch(ArrayList seen, ArrayList timers, Action<Form> handle)
		{
			Timer timer = new Timer();
			timer.Interval = 200;
			timers.Add(timer);
			timer.Tick += delegate
			{
				ArrayList forms = new ArrayList();
				foreach (Form f in Application.OpenForms) forms.Add(f);
				// Walking from the end of OpenForms means the most recently opened unseen visible
				// form is handled first.
				for (int i = forms.Count - 1; i >= 0; i--)
				{
					Form form = (Form)forms[i];
					if (!form.Visible || seen.Contains(form)) continue;
					seen.Add(form);
					// The new timer shares seen, so it skips this form and only picks up windows
					// that handle opens while it is blocked.
					Watch(seen, timers, handle);
					handle(form);
					// Only one form is handled per tick; a second new form waits for the next
					// tick.
					return;
				}
			};
			timer.Start();
		}

		/// <summary>The property of a tree node, found by its text.</summary>
		static TransformationProperty Field(AisDocumentTypeTree tree, string text)
		{
			// Only the children of the first root node are searched, and an unknown text throws
			// ArgumentException carrying that text.
			foreach (TreeNodeAdv node in tree.Tree.Nodes[0].Nodes)
			{
				if (node.Text == text) return (TransformationProperty)node.Tag;
			}
			throw new ArgumentException(text);
		}

		/// <summary>Clicks a menu command, opening the menus on the way as a user would.</summary>
		static void Menu(Form form, params string[] path)
		{
			ToolStripItemCollection items = form.MainMenuStrip.Items;
			foreach (string text in path)
			{
				ToolStripMenuItem item = null;
				foreach (ToolStripItem candidate in items)
				{
					// Items match by prefix after '&' mnemonics are removed, and the first match
					// wins, so "Functoid" also matches a caption such as "Functoid..."; a matching
					// item that is not a ToolStripMenuItem leaves item null and the search goes
					// on.
					if (item == null && ("" + candidate.Text).Replace("&", "").StartsWith(text)) item = candidate as ToolStripMenuItem;
				}
				if (item == null) throw new ArgumentException(text);
				// The last path element is clicked; earlier ones are dropped down first so their
				// DropDownItems are populated as on a real open.
				if (text == path[path.Length - 1]) { item.PerformClick(); return; }
				item.ShowDropDown();
				items = item.DropDownItems;
			}
		}

		static T Find<T>(Control parent) where T : Control
		{
			foreach (Control child in parent.Controls)
			{
				// Depth-first in Controls order, so the first match wins; parent itself is never
				// tested.
				T found = child as T ?? Find<T>(child);
				if (found != null) return found;
			}
			return null;
		}

		/// <summary>Answers a file dialog with the given file.</summary>
		static void ChooseFile(Form dialog, string file)
		{
			// Only direct children are checked; the editable combo box (DropDown style) takes the
			// file path.
			foreach (Control control in dialog.Controls)
			{
				ComboBox box = control as ComboBox;
				if (box != null && box.DropDownStyle == ComboBoxStyle.DropDown) box.Text = file;
			}
			// A title starting with "Open" means an open dialog; any other title gets the "Save"
			// button.
			Press(dialog, dialog.Text.StartsWith("Open") ? "Open" : "Save");
		}

		static void Press(Control parent, string text)
		{
			foreach (Control child in parent.Controls)
			{
				// Every button with this text in the whole tree is clicked, not just the first.
				if (child is Button && child.Text == text) ((Button)child).PerformClick();
				else Press(child, text);
			}
		}

		static SimpleMapControl Map(DesignerForm designer, string target, string source)
		{
			// AddComponent takes the target property first and then the source.
			return (SimpleMapControl)designer.Context.ForwardDiagram.Diagram.AddComponent(
				Field(designer.Context.RightTree, target), Field(designer.Context.LeftTree, source));
		}

		static DesignerResult New(Action<DesignerForm> work, Action<Form> other, CollaborationBase collaboration = null)
		{
			DesignerResult result = null;
			Drive(delegate
			{
				// Without a collaboration argument, a stub collaboration over StringFunctions is
				// used.
				result = new Designer().NewTransformation(Person(), Contact(), TransformationLanguage.CSharp, new Assembly[0],
					collaboration ?? Stub.Collaboration(typeof(StringFunctions)), "Person to Contact", "Crm", "Erp", "Person", "Contact");
			}, delegate(Form form)
			{
				// Closing the designer ends NewTransformation's modal loop so Drive returns;
				// message boxes are matched by type name, and DiagramForm windows are never passed
				// to other.
				if (form is DesignerForm) { work((DesignerForm)form); form.Close(); }
				else if (form.GetType().Name == "MessageBoxForm") form.DialogResult = DialogResult.Yes;
				else if (other != null && !(form is DiagramForm)) other(form);
			});
			return result;
		}

		[Fact]
		public void NewTransformationMapsFieldsWithAFunctoidAndBuilds()
		{
			DesignerResult result = New(delegate(DesignerForm designer)
			{
				Map(designer, "Mobile", "First");
				Map(designer, "Name", "Last").Select();
				Menu(designer, "Mapping", "Functoid");
				Menu(designer, "File", "Build");
			}, delegate(Form form)
			{
				// The expression editor: Name = UpperCase("ada"), the constant typed into the input box.
				ExpressionDiagram diagram = Find<ExpressionDiagram>(form);
				// A form without an ExpressionDiagram is the input box that Assign Constant opens.
				if (diagram == null)
				{
					Find<TextBox>(form).Text = "ada";
					form.AcceptButton.PerformClick();
					return;
				}
				diagram.SelectedPanel = (ExpressionPanel)diagram.ExpressionPanelsArea.Controls[0];
				Menu(form, "Edit", "Assign Functoid", "UpperCase");
				// Every empty parameter panel is selected in turn, so the last empty one ends up
				// selected for the constant.
				foreach (ExpressionPanel panel in diagram.ExpressionPanelsArea.Controls)
				{
					if (panel.ExpressionParameterInfo.IsEmpty) diagram.SelectedPanel = panel;
				}
				Menu(form, "Edit", "Assign Constant");
				Menu(form, "File", "Close");
			});
			Assert.Equal(DialogResult.OK, result.Result);
			Assert.True(result.BuildSucceeded);
			// Two components, one for each Map call.
			Assert.Equal(2, result.XmlOutput.SelectNodes("/Transformation/Components/Component").Count);
			Assert.Contains("UpperCase", result.XmlOutput.SelectSingleNode("/Transformation/Expressions").OuterXml);
		}

		/// <summary>
		/// The designer on a collaboration of the running server, passed as the snap-in passes it:
		/// Name = InlineIF(True, UpperCase("malta"), "unknown").
		/// </summary>
		[Fact]
		public void DesignerOnAServersCollaborationUsesItsFunctoidsAndInlineIfOnConstants()
		{
			using (ConsoleServer server = new ConsoleServer())
			{
				string file = Path.Combine(server.Dir, "map.xml");
				CollaborationInfo maps = new CollaborationInfo { Name = "Maps", DisplayName = "Maps", ComponentName = "Maps", AssemblyType = "System", AssemblyName = "LANSANIA.Adapter.dll", TypeFullName = typeof(CollaborationBase).FullName };
				// The collaboration file is written under Configuration/Collaborations/Maps before
				// Start so the server finds it.
				maps.WriteXml(Path.Combine(Directory.CreateDirectory(Path.Combine(server.Dir, "Configuration/Collaborations/Maps")).FullName, "Maps.xml"));
				server.Start();
				// n advances at each input box, so the constants are used in the order the boxes
				// appear: condition, UpperCase argument, then the else value.
				string[] constants = { "True", "malta", "unknown" };
				int n = 0;
				DesignerResult result = New(delegate(DesignerForm designer)
				{
					Map(designer, "Name", "Last").Select();
					Menu(designer, "Mapping", "Functoid");
					Menu(designer, "File", "Build");
					Menu(designer, "File", "Save As");
				}, delegate(Form form)
				{
					ExpressionDiagram diagram = Find<ExpressionDiagram>(form);
					if (form is InputBox) { Find<TextBox>(form).Text = constants[n++]; form.AcceptButton.PerformClick(); return; }
					if (diagram == null) { ChooseFile(form, file); return; }
					diagram.SelectedPanel = (ExpressionPanel)diagram.ExpressionPanelsArea.Controls[0];
					Menu(form, "Edit", "Assign Functoid", "Inline IF");
					// The loop repeats until no parameter is empty, because assigning a functoid
					// adds new empty parameters; ?. skips panels without parameter info.
					for (ExpressionPanel empty; (empty = diagram.ExpressionPanelsArea.Controls.Cast<ExpressionPanel>().FirstOrDefault(p => p.ExpressionParameterInfo?.IsEmpty == true)) != null; )
					{
						diagram.SelectedPanel = empty;
						if (empty.ExpressionParameterInfo.Name == "statement1") Menu(form, "Edit", "Assign Functoid", "UpperCase");
						else Menu(form, "Edit", "Assign Constant");
					}
					Menu(form, "File", "Close");
				}, (CollaborationBase)server.Service.GetCollaboration("Maps").CollaborationInfoServices.GetCollaborationInfo().Reference);
				Assert.True(result.BuildSucceeded);
				// Save As after Build writes the file that ChooseFile named, so the functoid and
				// constant must appear in it.
				Assert.Contains("UpperCase", File.ReadAllText(file));
				Assert.Contains("unknown", File.ReadAllText(file));
			}
		}

		[Fact]
		public void InputBoxWithoutATypeNameTakesTheTypedText()
		{
			InputBox box = new InputBox("Enter the value:");
			box.Value = "old";
			Drive(delegate { box.ShowDialog(); }, delegate(Form form) { Find<TextBox>(form).Text = "new"; form.AcceptButton.PerformClick(); });
			Assert.Equal(DialogResult.OK, box.DialogResult);
			Assert.Equal("new", box.Value);
		}

		[Fact]
		public void BuildErrorsAreListedInTheOutputAndTheMappingCanBeKept()
		{
			int errors = 0;
			DesignerResult result = New(delegate(DesignerForm designer)
			{
				Map(designer, "Name", "Last").Select();
				Menu(designer, "Mapping", "Custom Code");
				Menu(designer, "File", "Build");
				// The error count is read right after Build, while the designer is still open.
				errors = Find<CompilerOutput>(designer).List.Items.Count;
			}, delegate(Form editor)
			{
				// Appending an #error directive makes compiling the custom code fail while the
				// dialog still returns OK.
				Find<TextBoxBase>(editor).Text += "\n#error broken\n";
				Press(editor, "OK");
			});
			Assert.True(errors > 0);
			Assert.Equal(DialogResult.OK, result.Result);
			Assert.False(result.BuildSucceeded);
		}

		[Fact]
		public void SaveAsThenOpenFromRestoresTheSavedMapping()
		{
			// A unique temp path keeps parallel runs from sharing the file.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".xml");
			DesignerResult result = New(delegate(DesignerForm designer)
			{
				Map(designer, "Name", "Last");
				Menu(designer, "File", "Save As");
				Map(designer, "Mobile", "First");
				// Opening the file saved before the second Map restores only the Name link, so one
				// component targeting /Contact/Name is expected.
				Menu(designer, "File", "Open From");
			}, delegate(Form dialog) { ChooseFile(dialog, file); });
			Assert.True(File.Exists(file));
			XmlNodeList components = result.XmlOutput.SelectNodes("/Transformation/Components/Component");
			Assert.Equal(1, components.Count);
			Assert.Equal("/Contact/Name", components[0].Attributes["target"].Value);
			File.Delete(file);
		}

		[Fact]
		public void OpenTransformationShowsTheGivenMapping()
		{
			// One component, c1, maps /Person/Last to /Contact/Name.
			string xml = "<Transformation transformationLanguage=\"CSharp\" pruneCollection=\"true\" customReferences=\"\"><Components>"
				+ "<Component id=\"c1\" ref=\"0\" target=\"/Contact/Name\" transformationType=\"Default\"><Sources><Source type=\"Property\" functoid=\"\">/Person/Last</Source></Sources></Component>"
				+ "</Components><CodeBlocks/><FieldMaps/><FieldMasks/><Correlations/><Expressions/><FilterExpressions/></Transformation>";
			int shown = 0;
			DesignerResult result = null;
			Drive(delegate
			{
				result = new Designer().OpenTransformation(Person(), Contact(), xml, new Assembly[0], Stub.Collaboration(),
					"Person to Contact", "Crm", "Erp", "Person", "Contact");
			}, delegate(Form form)
			{
				DesignerForm designer = form as DesignerForm;
				if (designer == null) return;
				// Counts the components whose target is the Name field, expected to be one.
				shown = designer.Context.SearchComponentsByTargetProperty(Field(designer.Context.RightTree, "Name"), false).Length;
				designer.Close();
			});
			Assert.Equal(1, shown);
			Assert.Equal(DialogResult.OK, result.Result);
			Assert.True(result.BuildSucceeded);
			Assert.Equal("c1", result.XmlOutput.SelectSingleNode("/Transformation/Components/Component/@id").Value);
		}

		[Fact]
		public void OpenedCorrelationWithoutOptionalAttributesTakesTheDefaults()
		{
			// c2 leaves out inverted, relationType, application and entity, so the test checks the
			// defaults false, Correlation, "" and "".
			string xml = "<Transformation transformationLanguage=\"CSharp\" pruneCollection=\"true\" customReferences=\"\"><Components>"
				+ "<Component id=\"c1\" ref=\"0\" target=\"/Contact/Name\" transformationType=\"Default\"><Sources><Source type=\"Property\" functoid=\"\">/Person/Last</Source></Sources></Component>"
				+ "<Component id=\"c2\" ref=\"0\" target=\"/Contact/Mobile\" transformationType=\"Default\"><Sources><Source type=\"Property\" functoid=\"\">/Person/First</Source></Sources></Component>"
				+ "</Components><CodeBlocks/><FieldMaps/><FieldMasks/><Correlations>"
				+ "<Correlation ref=\"c1\" source=\"/Person/Last\" target=\"/Contact/Name\" name=\"Names\" inverted=\"True\" relationType=\"Association\" application=\"Shop\" entity=\"People\"/>"
				+ "<Correlation ref=\"c2\" source=\"/Person/First\" target=\"/Contact/Mobile\" name=\"Mobiles\"/>"
				+ "</Correlations><Expressions/><FilterExpressions/></Transformation>";
			LANSANIA.Transformation.UI.Data.CorrelationInfo first = null, second = null;
			Drive(delegate
			{
				new Designer().OpenTransformation(Person(), Contact(), xml, new Assembly[0], Stub.Collaboration(),
					"Person to Contact", "Crm", "Erp", "Person", "Contact");
			}, delegate(Form form)
			{
				DesignerForm designer = form as DesignerForm;
				if (designer == null) return;
				first = designer.Context.CorrelationState["c1"];
				second = designer.Context.CorrelationState["c2"];
				designer.Close();
			});
			Assert.True(first.Inverted);
			Assert.Equal("Shop", first.Application);
			Assert.False(second.Inverted);
			Assert.Equal(LANSANIA.Transformation.Data.RelationType.Correlation, second.Type);
			Assert.Equal("", second.Application);
			Assert.Equal("", second.Entity);
		}

		[Fact]
		public void LinksAreSortedByTargetNameInEitherDirection()
		{
			int[] order = new int[2];
			New(delegate(DesignerForm designer)
			{
				Control name = Map(designer, "Name", "Last"), mobile = Map(designer, "Mobile", "First");
				designer.Context.ComponentSortType = ComponentSortType.ByTargetCaption;
				// Int32.CompareTo gives -1 when Mobile sits above Name (ascending) and 1 once
				// descending order reverses them.
				order[0] = mobile.Top.CompareTo(name.Top);
				designer.Context.SortAscending = false;
				order[1] = mobile.Top.CompareTo(name.Top);
			}, null);
			Assert.Equal(new int[] { -1, 1 }, order);
		}
	}
}
