/*
 * Lets the user rename top-level names while importing a model. The page lists each name from
 * Settings["TopLevelDisplayNames"] beside an editable copy of it. On Next it stores only the
 * changed pairs in Settings["TopLevelRenames"]. OnSetActive fills the list only while that key is
 * absent, so once Next has stored renames, later visits keep the list and its edits. OnWizardNext
 * replaces the key on every Next.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.ImportModel
{
	#region Using directives

	using System.Collections.Specialized;
	using System.ComponentModel;
	using System.Windows.Forms;

	using LANSANIA.MMC.Library.Forms.Wizard;
	using LANSANIA.MMC.SnapIn.Configuration.Controls;
	using LANSANIA.MMC.SnapIn.Configuration.Models;
	using LANSANIA.Server.Definition;

	#endregion

	/// <summary>
	/// Model import renaming page
	/// </summary>
	public class RenamingPage : WizardPageInterior
	{
		#region Component Designer generated code

		/// <summary>
		/// The first column shows each original name. The second holds the editable new name that
		/// OnWizardNext reads back as SubItems[1].
		/// </summary>
		private System.Windows.Forms.ColumnHeader clOriginalName;
		private System.Windows.Forms.ColumnHeader clNewName;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private Container components;

		private ListViewEx lvRenaming;
		private Label lbParameterReplacement;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RenamingPage));
			this.lbParameterReplacement = new System.Windows.Forms.Label();
			this.lvRenaming = new LANSANIA.MMC.SnapIn.Configuration.Controls.ListViewEx();
			this.clOriginalName = new System.Windows.Forms.ColumnHeader();
			this.clNewName = new System.Windows.Forms.ColumnHeader();
			((System.ComponentModel.ISupportInitialize)(this.headerPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, "titleLabel");
			// 
			// subtitleLabel
			// 
			resources.ApplyResources(this.subtitleLabel, "subtitleLabel");
			// 
			// lbParameterReplacement
			// 
			resources.ApplyResources(this.lbParameterReplacement, "lbParameterReplacement");
			this.lbParameterReplacement.Name = "lbParameterReplacement";
			// 
			// lvRenaming
			// 
			this.lvRenaming.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.lvRenaming.AllowColumnReorder = true;
			resources.ApplyResources(this.lvRenaming, "lvRenaming");
			this.lvRenaming.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clOriginalName,
            this.clNewName});
			this.lvRenaming.DoubleClickActivation = false;
			this.lvRenaming.FullRowSelect = true;
			this.lvRenaming.GridLines = true;
			this.lvRenaming.MultiSelect = false;
			this.lvRenaming.Name = "lvRenaming";
			this.lvRenaming.UseCompatibleStateImageBehavior = false;
			this.lvRenaming.View = System.Windows.Forms.View.Details;
			// 
			// clOriginalName
			// 
			resources.ApplyResources(this.clOriginalName, "clOriginalName");
			// 
			// clNewName
			// 
			resources.ApplyResources(this.clNewName, "clNewName");
			// 
			// RenamingPage
			// 
			this.Controls.Add(this.lbParameterReplacement);
			this.Controls.Add(this.lvRenaming);
			this.Name = "RenamingPage";
			this.Controls.SetChildIndex(this.headerPanel, 0);
			this.Controls.SetChildIndex(this.headerSeparator, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.subtitleLabel, 0);
			this.Controls.SetChildIndex(this.headerPicture, 0);
			this.Controls.SetChildIndex(this.lvRenaming, 0);
			this.Controls.SetChildIndex(this.lbParameterReplacement, 0);
			((System.ComponentModel.ISupportInitialize)(this.headerPicture)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		#region Constructors

		/// <summary>
		/// Creates a new instance of <see cref="RenamingPage"/>
		/// </summary>
		public RenamingPage()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
		}

		#endregion

		#region Protected

		/// <summary>
		/// Occurs once before the wizard page is displayed
		/// </summary>
		/// <returns></returns>
		public override bool OnSetActive()
		{
			if (!base.OnSetActive())
			{
				return false;
			}

			_Model = (BaseModel)Settings["Model"];

			_TopLevelDisplayNames = (string[])Settings["TopLevelDisplayNames"];

			// Refilling is skipped once renames have been stored, so coming back to this page does
			// not wipe the user's edits.
			if (!Settings.ContainsKey("TopLevelRenames"))
			{
				FillListViewControl();
			}

			SetWizardButtons(WizardButton.Back | WizardButton.Next);

			return base.OnSetActive();
		}

		/// <summary>
		/// Occurs before the renaming page has changed
		/// </summary>
		/// <returns></returns>
		public override string OnWizardNext()
		{
			try
			{
				// begin waiting cursor
				Parent.Cursor = Cursors.WaitCursor;

				// The previous entry is removed before Add, so each Next stores a fresh collection
				// built from the current rows.
				if (Settings.ContainsKey("TopLevelRenames"))
				{
					Settings.Remove("TopLevelRenames");
				}

				NameValueCollection renames = new NameValueCollection();

				// copy collection of renames
				foreach (ListViewExItem item in lvRenaming.Items)
				{
					// Only edited rows are kept. With "Orders" changed to "Sales", the pair
					// Orders→Sales is added. An untouched list yields an empty collection.
					if (item.Text != item.SubItems[1].Text)
					{
						renames.Add(item.Text, item.SubItems[1].Text);
					}
				}

				Settings.Add("TopLevelRenames", renames);
			}
			finally
			{
				// normalize cursor
				Parent.Cursor = Cursors.Default;
			}

			return base.OnWizardNext();
		}

		#endregion

		#region Private

		/// <summary>
		/// Fills Node content in list view
		/// </summary>
		private void FillListViewControl()
		{
			lvRenaming.BeginUpdate();

			try
			{
				lvRenaming.Items.Clear();

				ListViewExItem lvItem;
				ListViewExSubItem lvSubItemName;

				// Both cells start with the same name, which OnWizardNext treats as no rename.
				foreach (string item in _TopLevelDisplayNames)
				{
					lvItem = new ListViewExItem(item);

					lvSubItemName = new ListViewExSubItem(lvItem, item);
					lvItem.SubItems.Add(lvSubItemName);
					lvSubItemName.IsEditable = true;

					lvItem.SubItems.Add(lvSubItemName);
					lvItem.IsEditable = true;
					lvRenaming.Items.Add(lvItem);
				}
			}
			finally
			{
				lvRenaming.EndUpdate();
			}
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Private fields

		private BaseModel _Model;
		private string[] _TopLevelDisplayNames;

		#endregion

	}
}
