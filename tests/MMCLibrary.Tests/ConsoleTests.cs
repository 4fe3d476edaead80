/*
 * Drives a console form hosting the test snap-in and checks the scope tree, result list, menu
 * command, about box, property sheets and wizard. Open loads the snap-in from this test assembly,
 * links it to a new console form and shows the form. The tests then expand or select nodes and
 * pump messages so the form can react. Modal windows block the test thread, so During runs the
 * test's steps from a WinForms timer that fires inside the modal window's message loop. Any
 * failure is rethrown after the window closes.
 */
using System;
using System.Windows.Forms;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms.Wizard;
using MMCConsole;
using Xunit;

namespace MMCLibrary.Tests
{
	public class ConsoleTests
	{
		/// <summary>Runs steps from the message loop of the modal window that action opens.</summary>
		private static void During(Action action, Action steps)
		{
			// Exceptions thrown during the tick happen inside action's modal loop and cannot reach
			// the caller directly. They are kept here and rethrown after action returns.
			Exception error = null;
			Timer timer = new Timer();
			timer.Interval = 200;
			timer.Tick += delegate
			{
				// The timer is stopped first so the steps run once, even if they pump messages or
				// open nested modal windows.
				timer.Stop();
				try { steps(); }
				catch (Exception e)
				{
					error = e;
					// Closing a form changes OpenForms, so the collection is copied before the
					// loop. Closing every modal form lets action return, so the stored error can
					// be rethrown.
					foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
						if (form.Modal) form.Close();
				}
			};
			timer.Start();
			action();
			if (error != null)
				throw error;
		}

		private static ConsoleForm Open(out TestSnapin snapin)
		{
			snapin = (TestSnapin) Program.CreateSnapin(typeof(TestSnapin).Assembly.Location);
			ConsoleForm form = new ConsoleForm(snapin);
			snapin.Initialize(form);
			form.Show();
			// Lets the newly shown form handle pending messages before the test reads its tree.
			Application.DoEvents();
			return form;
		}

		private static Button FindButton(Control parent, string name)
		{
			return (Button) parent.Controls.Find(name, true)[0];
		}

		[Fact]
		public void RootAppearsExpandsAndRunsMenuCommand()
		{
			TestSnapin snapin;
			using (ConsoleForm form = Open(out snapin))
			{
				TreeNode root = form.Tree.Nodes[0];
				Assert.Equal("Test root", root.Text);

				root.Expand();
				form.Tree.SelectedNode = root;
				// Pumps messages so the expansion and selection fill the tree and the result list
				// before the asserts.
				Application.DoEvents();
				Assert.Equal("Form node", root.Nodes[0].Text);
				// The root's list shows its children in insertion order: the form node, then the
				// item node.
				Assert.Equal(new[] { "Form node", "Item one" }, new[] { form.List.Items[0].Text, form.List.Items[1].Text });
				Assert.Equal("result item", form.List.Items[1].SubItems[1].Text);

				TestRootNode node = (TestRootNode) snapin.RootNode;
				// The first menu item built for the root's cookie is its "Say hello" command;
				// clicking it must reach the delegate that counts hellos.
				System.Windows.Forms.MenuItem hello = form.BuildMenu(node.Cookie).MenuItems[0];
				Assert.Equal("Say hello", hello.Text);
				hello.PerformClick();
				Assert.Equal(1, node.Hellos);

				using (Form about = form.CreateAboutBox())
					Assert.Contains("About the test snap-in", about.Controls[1].Text);

				form.Tree.SelectedNode = root.Nodes[0];
				Application.DoEvents();
				Assert.IsType<TestForm>(form.ResultPane.Controls[0]);
				// The child's Tag is cast to the int that FindNode takes. The form in the result
				// pane must have received that same node as its context.
				Assert.Same(snapin.FindNode((int) root.Nodes[0].Tag), ((TestForm) form.ResultPane.Controls[0]).ContextNode);
			}
		}

		[Fact]
		public void PropertySheetValidatesBeforeApply()
		{
			TestSnapin snapin;
			using (ConsoleForm form = Open(out snapin))
			{
				TestRootNode node = (TestRootNode) snapin.RootNode;
				// Stored is static and shared by every TestPage, so it is reset before each sheet
				// test.
				TestPage.Stored = null;
				During(delegate { snapin.ShowProperties(node.Cookie); }, delegate
				{
					Assert.Same(node, node.Sheet.Pages[0].BaseNode);
					TestPage page = (TestPage) node.Sheet.Pages[0].MainControl;
					// Typing and then clearing leaves an empty text, which fails validation, so
					// the Apply below must store nothing.
					page.Box.Text = "x";
					page.Box.Text = "";
					FindButton(node.Sheet, "btnApply").PerformClick();
					Assert.Null(TestPage.Stored);
					page.Box.Text = "ok";
					FindButton(node.Sheet, "btnApply").PerformClick();
					// OK closes the sheet and ends ShowProperties' modal loop. The later asserts
					// then expect one apply, Stored set to "ok", and the sheet gone.
					FindButton(node.Sheet, "btnOk").PerformClick();
				});
				Assert.Equal("ok", TestPage.Stored);
				Assert.Equal(1, node.Applied);
				Assert.Null(node.Sheet);
				Assert.True(snapin.CheckOpenForms(node));
			}
		}

		[Fact]
		public void PropertySheetStaysOpenWhenOkFailsToApply()
		{
			TestSnapin snapin;
			using (ConsoleForm form = Open(out snapin))
			{
				TestRootNode node = (TestRootNode) snapin.RootNode;
				TestPage.Stored = null;
				// Set inside the steps and asserted outside them, after During has returned.
				bool openAfterFailedOk = false;
				During(delegate { snapin.ShowProperties(node.Cookie); }, delegate
				{
					TestPage page = (TestPage) node.Sheet.Pages[0].MainControl;
					page.Box.Text = "fail";
					// The failed apply's error message is answered with OK.
					During(delegate { FindButton(node.Sheet, "btnOk").PerformClick(); }, delegate
					{
						foreach (Form open in new System.Collections.ArrayList(Application.OpenForms))
							if (open.Modal && open != node.Sheet) open.DialogResult = DialogResult.OK;
					});
					Application.DoEvents();
					// After a failed OK the sheet must still be visible with Apply enabled;
					// otherwise the steps stop here and the assert below fails.
					openAfterFailedOk = node.Sheet != null && node.Sheet.Visible && FindButton(node.Sheet, "btnApply").Enabled;
					if (!openAfterFailedOk)
						return;
					page.Box.Text = "ok";
					FindButton(node.Sheet, "btnOk").PerformClick();
				});
				Assert.True(openAfterFailedOk);
				Assert.Equal("ok", TestPage.Stored);
				Assert.Equal(1, node.Applied);
				Assert.Null(node.Sheet);
			}
		}

		private class Page : WizardPageInterior
		{
			private string next;
			public bool CanFinish = true;
			public Page(string name, string next) { Name = name; this.next = next; }
			public override bool OnSetActive() { SetWizardButtons(WizardButton.Back | WizardButton.Next | WizardButton.Finish); return true; }
			public override string OnWizardNext() { return next; }
			/// <summary>
			/// Records which page finished. A false CanFinish is expected to keep the wizard open.
			/// </summary>
			public override bool OnWizardFinish() { Settings["Done"] = Name; return CanFinish; }
		}

		[Fact]
		public void WizardGoesToNamedPageBackThroughHistoryAndFinishesWhenPageAgrees()
		{
			TestSnapin snapin;
			using (ConsoleForm form = Open(out snapin))
			{
				TestRootNode node = (TestRootNode) snapin.RootNode;
				WizardFormBase wizard = new WizardFormBase();
				Page last = new Page("C", "");
				// Pages are added in the order A, B, C; A names C as its next page, so Next skips
				// B.
				wizard.Controls.AddRange(new Control[] { new Page("A", "C"), new Page("B", ""), last });
				During(delegate { node.ShowWizard(wizard); }, delegate
				{
					wizard.PressNext();
					Assert.Equal("C", wizard.CurrentPage.Name);
					// Back returns through history to A, not to B, which comes before C in page
					// order.
					wizard.PressBack();
					Assert.Equal("A", wizard.CurrentPage.Name);
					wizard.PressNext();
					last.CanFinish = false;
					wizard.PressFinish();
					Assert.True(wizard.Visible);
					last.CanFinish = true;
					wizard.PressFinish();
				});
				// Closing the wizard must pass the wizard to the node's OnWizardPageClosed.
				Assert.Same(wizard, node.WizardClosed.Wizard);
				Assert.Equal("C", wizard.Settings["Done"]);
			}
		}
	}
}
