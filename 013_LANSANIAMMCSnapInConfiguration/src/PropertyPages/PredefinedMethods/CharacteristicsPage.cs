/*
 * Lets a user view and change which operations (Update, Add, Delete, Other) an integration method
 * carries, stored as bits of its OperationSemantics flags. Assigning PropertyPage hooks onInitForm
 * and onApply to the property page. onInitForm reads the models from page.Settings, copies each
 * flag into a check box, and shows the base method only for predefined methods. For a predefined
 * method each box change calls ActivateApply, and onApply writes the boxes back as flags. For any
 * other method each user click is undone at once, and suspendCheckedChangedEvent keeps the code's
 * own Checked changes from being undone.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using LANSANIA.Server.Definition.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Misc;

namespace LANSANIA.MMC.SnapIn.Configuration.PropertyPages.PredefinedMethods
{
	using IntegrationMethodInfos = LANSANIA.Server.Definition.Models.IntegrationMethodInfos;

	[ComVisible(false)]
	public partial class CharacteristicsPage: UserControl, LANSANIA.Adapter.Integration.UI.IPropertyPageContext, LANSANIA.Adapter.Integration.UI.IHelpProvider
	{
		#region IHelpProvider Members

		string LANSANIA.Adapter.Integration.UI.IHelpProvider.GetHelpFile
		{
			// Both help properties require page.BaseNode to implement IHelpNode; otherwise the
			// as-cast yields null and reading the member throws.
			get { return (page.BaseNode as IHelpNode).HelpFile; }
		}

		string LANSANIA.Adapter.Integration.UI.IHelpProvider.GetHelpLink
		{
			get { return (page.BaseNode as IHelpNode).HelpLink; }
		}

		#endregion

		#region CTOR

		public CharacteristicsPage()
		{
			InitializeComponent();
		}
		#endregion
		#region IPropertyPageContext Members

		public LANSANIA.Adapter.Integration.UI.PropertyPage PropertyPage
		{
			get { return page; }
			set
			{
				page = value;
				// onInitForm must run before any check box event, because the handlers read
				// integrationMethodInfo, which only onInitForm sets.
				page.OnApplyEvent += new EventHandler(onApply);
				page.OnInitializeFormEvent += new EventHandler(onInitForm);
			}
		}

		#endregion
		private void onInitForm(object sender, EventArgs e)
		{
			// Settings must hold Model, IntegrationMethodInfo and IntegrationMethodInfos; these
			// direct casts throw if a value has another type.
			baseModel = (BaseCollaborationDocumentModel)page.Settings["Model"];
			IntegrationMethodInfo model = (IntegrationMethodInfo)page.Settings["IntegrationMethodInfo"];
			integrationMethodInfo = model;

			IntegrationMethodInfos modelCollection = (IntegrationMethodInfos)page.Settings["IntegrationMethodInfos"];
			if (baseModel is EntityJournalModel || baseModel is AssociationJournalModel)
			{
				lblMainDescription.Text = Resources.Resource_PropertyPages_PredefinedMethods_CharacteristicsPage_MainDescription_Journal.GetString();
			}
			else
			{
				lblMainDescription.Text = Resources.Resource_PropertyPages_PredefinedMethods_CharacteristicsPage_MainDescription_Query.GetString();
			}

			// All boxes are enabled first so a predefined method starts editable; the
			// non-predefined branch below narrows this.
			cbUpdate.Enabled = true;
			cbAdd.Enabled = true;
			chkDelete.Enabled = true;
			chkOther.Enabled = true;

			// Set while loading so the handlers skip their revert branch; it does not block
			// ActivateApply for a predefined method whose box changes here.
			suspendCheckedChangedEvent = true;
			try
			{
				cbUpdate.Checked = ((model.OperationSemantics & Adapter.Integration.OperationSemanticsFlag.Update) != 0);
				cbAdd.Checked = ((model.OperationSemantics & Adapter.Integration.OperationSemanticsFlag.Add) != 0);
				chkDelete.Checked = ((model.OperationSemantics & Adapter.Integration.OperationSemanticsFlag.Delete) != 0);
				chkOther.Checked = ((model.OperationSemantics & Adapter.Integration.OperationSemanticsFlag.Other) != 0);
			}
			finally
			{
				suspendCheckedChangedEvent = false;
			}

			// predefined metody majú base metóu
			if (model.IsPredefined)
			{
				// zobrazím panel BaseMethod
				pnlBaseMethod.Visible = true;
				// The base method is looked up in the collection by BaseDocumentName and shown by
				// its DisplayName.
				txtBaseMethod.Text = ((DocumentBase)modelCollection[model.BaseDocumentName]).DisplayName;
			}
			else
			{
				// ani jednu operáciu nedá vypnút
				cbUpdate.Enabled = cbUpdate.Checked;
				// Unchecked boxes become disabled; checked ones stay clickable, but their handlers
				// undo each click.
				cbAdd.Enabled = cbAdd.Checked;
				chkDelete.Enabled = chkDelete.Checked;
				chkOther.Enabled = chkOther.Checked;

				// skrijem panel BaseMethod
				pnlBaseMethod.Visible = false;
			}
		}

		private void onApply(object sender, EventArgs e)
		{
			// The flags are rebuilt from the boxes, not merged. Starting from 0, the first checked
			// box assigns its flag and later ones OR theirs in. With Add and Delete checked the
			// result is Add | Delete; with no box checked it stays 0.
			integrationMethodInfo.OperationSemantics = 0;
			bool bIsSet = false;
			if (cbAdd.Checked)
			{ 
				integrationMethodInfo.OperationSemantics = LANSANIA.Adapter.Integration.OperationSemanticsFlag.Add; 
				bIsSet = true;
			}
			if (cbUpdate.Checked)
			{
				if (bIsSet)
				{
					integrationMethodInfo.OperationSemantics |= LANSANIA.Adapter.Integration.OperationSemanticsFlag.Update;
				}
				else
				{
					integrationMethodInfo.OperationSemantics = LANSANIA.Adapter.Integration.OperationSemanticsFlag.Update;
				}
				bIsSet = true;
			}
			if (chkDelete.Checked)
			{
				if (bIsSet)
				{
					integrationMethodInfo.OperationSemantics |= LANSANIA.Adapter.Integration.OperationSemanticsFlag.Delete;
				}
				else
				{
					integrationMethodInfo.OperationSemantics = LANSANIA.Adapter.Integration.OperationSemanticsFlag.Delete;
				}
				bIsSet = true;
			}
			if (chkOther.Checked)
			{
				if (bIsSet)
				{
					integrationMethodInfo.OperationSemantics |= LANSANIA.Adapter.Integration.OperationSemanticsFlag.Other;
				}
				else
				{
					integrationMethodInfo.OperationSemantics = LANSANIA.Adapter.Integration.OperationSemanticsFlag.Other;
				}
				bIsSet = true;
			}
		}

		private IntegrationMethodInfo integrationMethodInfo;

		/// <summary>
		/// True while code, not the user, sets Checked, so the handlers do not undo that change.
		/// </summary>
		private bool suspendCheckedChangedEvent = false;

		private BaseCollaborationDocumentModel baseModel;

		private void cbAdd_CheckedChanged(object sender, EventArgs e)
		{
			if (!integrationMethodInfo.IsPredefined && !suspendCheckedChangedEvent)
			{
				// Flipping Checked back raises CheckedChanged again. Under the flag that nested
				// call does nothing for a non-predefined method, so the box ends in its prior
				// state.
				suspendCheckedChangedEvent = true;
				try
				{
					cbAdd.Checked = !cbAdd.Checked;
				}
				finally
				{
					suspendCheckedChangedEvent = false;
				}
			}
			else
			{
				// Only predefined methods reach ActivateApply; clicks on other methods never
				// enable Apply.
				if (integrationMethodInfo.IsPredefined)
				{
					// okamžitá aktivácia tlačidla v propertysheete
					this.page.ActivateApply();
				}
			}
		}

		private void cbUpdate_CheckChanged(object sender, EventArgs e)
		{
			// Same pattern as cbAdd_CheckedChanged, for the Update box.
			if (!integrationMethodInfo.IsPredefined && !suspendCheckedChangedEvent)
			{
				suspendCheckedChangedEvent = true;
				try
				{
					cbUpdate.Checked = !cbUpdate.Checked;
				}
				finally
				{
					suspendCheckedChangedEvent = false;
				}
			}
			else
			{
				if (integrationMethodInfo.IsPredefined)
				{
					// okamžitá aktivácia tlačidla v propertysheete
					this.page.ActivateApply();
				}
			}
		}

		private void chkOther_CheckedChanged(object sender, EventArgs e)
		{
			// Same pattern, for the Other box.
			if (!integrationMethodInfo.IsPredefined && !suspendCheckedChangedEvent)
			{
				suspendCheckedChangedEvent = true;
				try
				{
					chkOther.Checked = !chkOther.Checked;
				}
				finally
				{
					suspendCheckedChangedEvent = false;
				}
			}
			else
			{
				if (integrationMethodInfo.IsPredefined)
				{
					// okamžitá aktivácia tlačidla v propertysheete
					this.page.ActivateApply();
				}
			}
		}

		private void chkDelete_CheckedChanged(object sender, EventArgs e)
		{
			// Same pattern, for the Delete box.
			if (!integrationMethodInfo.IsPredefined && !suspendCheckedChangedEvent)
			{
				suspendCheckedChangedEvent = true;
				try
				{
					chkDelete.Checked = !chkDelete.Checked;
				}
				finally
				{
					suspendCheckedChangedEvent = false;
				}
			}
			else
			{
				if (integrationMethodInfo.IsPredefined)
				{
					// okamžitá aktivácia tlačidla v propertysheete
					this.page.ActivateApply();
				}
			}
		}
	}
}
