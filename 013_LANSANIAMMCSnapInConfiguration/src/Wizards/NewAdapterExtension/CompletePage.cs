/*
 * Ends the new adapter extension wizard: OnSetActive shows a summary of the chosen adapter, name
 * and description, and OnWizardFinish creates the extension. Both read the shared Settings values
 * "Adapter", "Name", "Description" and "NodeType", and branch on the node type. OnSetActive uses
 * the type to pick resource texts, and OnWizardFinish uses it to pick the collection model to add
 * to. OnWizardFinish finds that parent model under a key named after its type, such as
 * "EntitiesModel", and stores the created model under "Model". It logs unexpected errors through
 * the collaboration model captured in OnSetActive, so the page has to be activated before
 * finishing.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewAdapterExtension
{
	#region Using directives

	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Net.Sockets;
	using System.Windows.Forms;

	using LANSANIA.MMC.Library.Forms.Wizard;
	using LANSANIA.MMC.SnapIn.Configuration.Models;
	using LANSANIA.Server.Definition;
	using LANSANIA.Server.Definition.Models;
	using LANSANIA.Server.Definition.Models.AssemblySource;
	using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
	using LANSANIA.Server.Definition.Services.Exceptions;

	#endregion

	/// <summary>
	/// Provides summary about created adapter extension
	/// </summary>
	public class CompletePage : WizardPageExterior
	{
		#region Constructors

		/// <summary>
		/// Creates a new instance of <see cref="CompletePage"/>
		/// </summary>
		public CompletePage()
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

			// get reference on collaboration model
			_CollaborationModel = Settings["CollaborationModel"] as CollaborationModel;

			try
			{
				AdapterExtensionType adapterExtensionType = (AdapterExtensionType)Settings["NodeType"];

				// Every case builds the same three-line summary and differs only in the name
				// label, the description text and the title resources for its node type. Example:
				// with adapter display name "A", name "N" and description "D", the text is the
				// selected label, a space, a tab and A; a newline; the name label, a space, a tab
				// and N; a newline; then the description label, a tab and D.
				switch (adapterExtensionType)
				{
					// The association and entity journal types share one set of texts. The service
					// and query pairs below are grouped the same way.
					case AdapterExtensionType.AssociationJournalNode:
					case AdapterExtensionType.EntityJournalNode:
						{
							lblSummary.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Selected.GetString()
								+ " \t"
								+ ((AssemblyComponentProxy)Settings["Adapter"]).DisplayName
								+ Environment.NewLine
								+ Resources.Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Journal.GetString()
								+ " \t"
								+ (string)Settings["Name"]
								+ Environment.NewLine
								+ Resources.Resource_Wizard_Description.GetString()
								+ "\t"
								+ (string)Settings["Description"];

							lblDescription.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Description_Journal.GetString();

							this.titleLabel.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Title_Journal.GetString();
						}
						break;
					case AdapterExtensionType.AssociationServiceNode:
					case AdapterExtensionType.EntityServiceNode:
						{
							lblSummary.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Selected.GetString()
								+ " \t"
								+ ((AssemblyComponentProxy)Settings["Adapter"]).DisplayName
								+ Environment.NewLine
								+ Resources.Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Service.GetString()
								+ " \t"
								+ (string)Settings["Name"]
								+ Environment.NewLine
								+ Resources.Resource_Wizard_Description.GetString()
								+ "\t"
								+ (string)Settings["Description"];

							lblDescription.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Description_Service.GetString();

							this.titleLabel.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Title_Service.GetString();
						}
						break;
					case AdapterExtensionType.AssociationQueryNode:
					case AdapterExtensionType.EntityQueryNode:
						{
							lblSummary.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Selected.GetString()
								+ " \t"
								+ ((AssemblyComponentProxy)Settings["Adapter"]).DisplayName
								+ Environment.NewLine
								+ Resources.Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Query.GetString()
								+ " \t"
								+ (string)Settings["Name"]
								+ Environment.NewLine
								+ Resources.Resource_Wizard_Description.GetString()
								+ "\t"
								+ (string)Settings["Description"];

							lblDescription.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Description_Query.GetString();

							this.titleLabel.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Title_Query.GetString();
						}
						break;
					// Associations, reportlets, entities, identities and event agents each get
					// their own label, description and title.
					case AdapterExtensionType.AssociationNode:
						{
							lblSummary.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Selected.GetString()
								+ " \t"
								+ ((AssemblyComponentProxy)Settings["Adapter"]).DisplayName
								+ Environment.NewLine
								+ Resources.Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Association.GetString()
								+ " \t"
								+ (string)Settings["Name"]
								+ Environment.NewLine
								+ Resources.Resource_Wizard_Description.GetString()
								+ "\t"
								+ (string)Settings["Description"];

							lblDescription.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Description_Association.GetString();

							this.titleLabel.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Title_Association.GetString();
						}
						break;
					case AdapterExtensionType.EntityReportNode:
						{
							lblSummary.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Selected.GetString()
								+ " \t"
								+ ((AssemblyComponentProxy)Settings["Adapter"]).DisplayName
								+ Environment.NewLine
								+ Resources.Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Reportlet.GetString()
								+ " \t"
								+ (string)Settings["Name"]
								+ Environment.NewLine
								+ Resources.Resource_Wizard_Description.GetString()
								+ "\t"
								+ (string)Settings["Description"];

							lblDescription.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Description_Reportlet.GetString();

							this.titleLabel.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Title_Reportlet.GetString();
						}
						break;
					case AdapterExtensionType.EntityNode:
						{
							lblSummary.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Selected.GetString()
								+ " \t"
								+ ((AssemblyComponentProxy)Settings["Adapter"]).DisplayName
								+ Environment.NewLine
								+ Resources.Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Entity.GetString()
								+ " \t"
								+ (string)Settings["Name"]
								+ Environment.NewLine
								+ Resources.Resource_Wizard_Description.GetString()
								+ "\t"
								+ (string)Settings["Description"];

							lblDescription.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Description_Entity.GetString();

							this.titleLabel.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Title_Entity.GetString();
						}
						break;
					case AdapterExtensionType.IdentityNode:
						{
							lblSummary.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Selected.GetString()
								+ " \t"
								+ ((AssemblyComponentProxy)Settings["Adapter"]).DisplayName
								+ Environment.NewLine
								+ Resources.Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_Identity.GetString()
								+ " \t"
								+ (string)Settings["Name"]
								+ Environment.NewLine
								+ Resources.Resource_Wizard_Description.GetString()
								+ "\t"
								+ (string)Settings["Description"];

							lblDescription.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Description_Identity.GetString();

							this.titleLabel.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Title_Identity.GetString();
						}
						break;
					case AdapterExtensionType.EventAgentNode:
						{
							lblSummary.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Selected.GetString()
								+ " \t"
								+ ((AssemblyComponentProxy)Settings["Adapter"]).DisplayName
								+ Environment.NewLine
								+ Resources.Resource_Wizard_AdapterExtension_CompletePage_NameInSummary_EventAgent.GetString()
								+ " \t"
								+ (string)Settings["Name"]
								+ Environment.NewLine
								+ Resources.Resource_Wizard_Description.GetString()
								+ "\t"
								+ (string)Settings["Description"];

							lblDescription.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Description_EventAgent.GetString();

							this.titleLabel.Text = Resources.Resource_Wizard_AdapterExtension_CompletePage_Title_EventAgent.GetString();
						}
						break;
				}
			}
			catch (SocketException)
			{
				// A SocketException raised while the summary is built is reported as a lost server
				// connection.
				MessageBox.Show(this,
					Resources.Resource_LostServerExceptionCloseMMC_Text.GetString(),
					Resources.Resource_LostServerException_Caption.GetString(),
					MessageBoxButtons.OK,
					MessageBoxIcon.Exclamation);
				SetWizardButtons(WizardButton.DisabledBack | WizardButton.DisabledFinish);

			}

			SetWizardButtons(WizardButton.Back | WizardButton.Finish);

			// The page reports that it can be shown once the summary, description and title are
			// set.
			return true;
		}

		/// <summary>
		/// Occurs when wizard ends.
		/// </summary>
		/// <returns></returns>
		public override bool OnWizardFinish()
		{
			// The wait cursor is restored in the outer finally, which also runs when one of the
			// catch blocks returns false.
			Parent.Cursor = Cursors.WaitCursor;

			try
			{
				try
				{
					// These values come from earlier pages. A cast that fails here throws inside
					// the try and is caught by the general handler below.
					string name = (string)Settings["Name"], description = (string)Settings["Description"];
					AssemblyComponentProxy adapter = (AssemblyComponentProxy)Settings["Adapter"];

					// Any Model left from an earlier attempt is removed first, so the Add in each
					// case finds a free key and the later null check looks only at what this call
					// stored.
					if (Settings.ContainsKey("Model"))
					{
						Settings.Remove("Model");
					}

					AdapterExtensionType adapterExtensionType = (AdapterExtensionType)Settings["NodeType"];

					// Each case fetches the parent collection model stored under the key named
					// after its type and calls its AddNew method with name, description and
					// adapter. It then publishes the returned model as Settings["Model"]. A
					// missing parent gives null from `as`, so the AddNew call throws and the
					// general handler reports it.
					switch (adapterExtensionType)
					{
						case AdapterExtensionType.AssociationJournalNode:
							{
								AssociationJournalsModel associationJournalsModel = Settings["AssociationJournalsModel"] as AssociationJournalsModel;

								AssociationJournalModel journalModel = associationJournalsModel.AddNewJournal(name, description, adapter);

								Settings.Add("Model", journalModel);
							}
							break;
						case AdapterExtensionType.AssociationServiceNode:
							{
								AssociationServicesModel associationServicesModel = Settings["AssociationServicesModel"] as AssociationServicesModel;

								AssociationServiceModel serviceModel = associationServicesModel.AddNewService(name, description, adapter);

								Settings.Add("Model", serviceModel);
							}
							break;
						case AdapterExtensionType.AssociationQueryNode:
							{
								AssociationQueriesModel associationQueriesModel = Settings["AssociationQueriesModel"] as AssociationQueriesModel;

								AssociationQueryModel queryModel = associationQueriesModel.AddNewQuery(name, description, adapter);

								Settings.Add("Model", queryModel);
							}
							break;
						case AdapterExtensionType.AssociationNode:
							{
								AssociationsModel associationsModel = Settings["AssociationsModel"] as AssociationsModel;

								AssociationModel associationModel = associationsModel.AddNewAssociation(name, description, adapter);

								Settings.Add("Model", associationModel);
							}
							break;
						case AdapterExtensionType.EntityJournalNode:
							{
								EntityJournalsModel entityJournalsModel = Settings["EntityJournalsModel"] as EntityJournalsModel;

								EntityJournalModel journalModel = entityJournalsModel.AddNewJournal(name, description, adapter);

								Settings.Add("Model", journalModel);
							}
							break;
						case AdapterExtensionType.EntityQueryNode:
							{
								EntityQueriesModel entityQueriesModel = Settings["EntityQueriesModel"] as EntityQueriesModel;

								EntityQueryModel queryModel = entityQueriesModel.AddNewQuery(name, description, adapter);

								Settings.Add("Model", queryModel);
							}
							break;
						case AdapterExtensionType.EntityReportNode:
							{
								EntityReportletsModel entityReportletsModel = Settings["EntityReportletsModel"] as EntityReportletsModel;

								EntityReportletModel reportletModel = entityReportletsModel.AddNewReportlet(name, description, adapter);

								Settings.Add("Model", reportletModel);
							}
							break;
						case AdapterExtensionType.EntityServiceNode:
							{
								EntityServicesModel entityServicesModel = Settings["EntityServicesModel"] as EntityServicesModel;

								EntityServiceModel serviceModel = entityServicesModel.AddNewService(name, description, adapter);

								Settings.Add("Model", serviceModel);
							}
							break;
						case AdapterExtensionType.EntityNode:
							{
								EntitiesModel entitiesModel = Settings["EntitiesModel"] as EntitiesModel;

								EntityModel entityModel = entitiesModel.AddNewEntity(name, description, adapter);

								Settings.Add("Model", entityModel);
							}
							break;
						case AdapterExtensionType.IdentityNode:
							{
								IdentitiesModel identitiesModel = Settings["IdentitiesModel"] as IdentitiesModel;

								IdentityModel identityModel = identitiesModel.AddNewIdentity(name, description, adapter);

								Settings.Add("Model", identityModel);
							}
							break;
						// EventAgentNode is summarized by OnSetActive but has no case here, so it
						// and any other type only show an adapter error and add no Model entry.
						default:
							MessageBox.Show(this,
								Resources.Resource_Wizard_NewAdapterExtensionPage_AdapterError.GetString(),
								Resources.Resource_Wizard_NewAdapterExtensionPage_AdapterErrorCaption.GetString(),
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							break;
					}
				}
				catch (SocketException)
				{
					// A lost connection is reported and the Back and Finish buttons are set to
					// their disabled values. Unlike the handlers below, this one does not return,
					// so control goes on to the Model check after the finally.
					MessageBox.Show(this,
						Resources.Resource_LostServerExceptionCloseMMC_Text.GetString(),
						Resources.Resource_LostServerException_Caption.GetString(),
						MessageBoxButtons.OK,
						MessageBoxIcon.Exclamation);
					SetWizardButtons(WizardButton.DisabledBack | WizardButton.DisabledFinish);

				}
				catch (NamingConflictException)
				{
					// A name clash is shown as a warning and false is returned, as in the next two
					// handlers, so base.OnWizardFinish is not reached.
					MessageBox.Show(this,
						Resources.Resource_Wizard_NewAdapterExtensionPage_NamingConflictException.GetString(),
						Resources.Resource_Wizard_NewAdapterExtensionPage_NamingConflictExceptionCaption.GetString(),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				catch (LicenseException ex)
				{
					// The license exception's own message is shown instead of a resource text.
					MessageBox.Show(this,
						ex.Message,
						Resources.Resource_LicenseException_Caption.GetString(),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
				catch (Exception exception)
				{
					// Any other error is logged through the collaboration model captured in
					// OnSetActive before a generic warning is shown.
					_CollaborationModel.LogManager.Append(exception, "Exception on adding new Adapter Extension");

					MessageBox.Show(this,
						Resources.Resource_Wizard_NewAdapterExtensionPage_Exception.GetString(),
						Resources.Resource_Wizard_NewAdapterExtensionPage_ExceptionCaption.GetString(),
						MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return false;
				}
			}
			finally
			{
				Parent.Cursor = Cursors.Default;
			}

			// A null Model entry means no extension was created, so the user gets the generic
			// warning and the finish is refused.
			if (Settings["Model"] == null)
			{
				MessageBox.Show(this,
					Resources.Resource_Wizard_NewAdapterExtensionPage_Exception.GetString(),
					Resources.Resource_Wizard_NewAdapterExtensionPage_ExceptionCaption.GetString(),
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return false;
			}

			// Only a run that stored a model reaches the base finish handling.
			return base.OnWizardFinish();
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			// InitializeComponent does not assign components, so the null check decides whether
			// there is anything to dispose.
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Component Designer generated code

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CompletePage));
			this.lblSummaryDescription = new System.Windows.Forms.Label();
			this.lblSummary = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, "titleLabel");
			// 
			// lblDescription
			// 
			resources.ApplyResources(this.lblDescription, "lblDescription");
			// 
			// lblSummaryDescription
			// 
			resources.ApplyResources(this.lblSummaryDescription, "lblSummaryDescription");
			this.lblSummaryDescription.Name = "lblSummaryDescription";
			// 
			// lblSummary
			// 
			this.lblSummary.BackColor = System.Drawing.Color.LightGray;
			this.lblSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			resources.ApplyResources(this.lblSummary, "lblSummary");
			this.lblSummary.Name = "lblSummary";
			// 
			// CompletePage
			// 
			this.Controls.Add(this.lblSummary);
			this.Controls.Add(this.lblSummaryDescription);
			resources.ApplyResources(this, "$this");
			this.Name = "CompletePage";
			this.Controls.SetChildIndex(this.lblDescription, 0);
			this.Controls.SetChildIndex(this.titleLabel, 0);
			this.Controls.SetChildIndex(this.watermarkPicture, 0);
			this.Controls.SetChildIndex(this.lblSummaryDescription, 0);
			this.Controls.SetChildIndex(this.lblSummary, 0);
			((System.ComponentModel.ISupportInitialize)(this.watermarkPicture)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#region Privates fields

		/// <summary>
		/// lblSummary shows the text built in OnSetActive on a grey 3D-bordered background.
		/// lblSummaryDescription gets only its designer resources.
		/// </summary>
		private Label lblSummaryDescription;
		private Label lblSummary;

		/// <summary>
		/// Assigned on each activation from Settings["CollaborationModel"] and used only for
		/// logging in OnWizardFinish.
		/// </summary>
		private CollaborationModel _CollaborationModel;

		#endregion
	}
}
