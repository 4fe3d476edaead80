/*
 * Wizard page that lists the integration methods of configured journals or queries and lets the
 * user pick one as the base for a predefined method. On each activation it reads the node type and
 * models from the shared Settings, titles itself by component type and refills the list. Each list
 * item carries an ItemTag holding the method and the journal or query it belongs to. A method is
 * listed only if every non-return parameter is a supported constant type, except that a journal
 * method also needs one parameter that is a journal token. Next is enabled while exactly one item
 * is selected, and moving on stores the choice in Settings.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Wizards.NewPredefinedMethod
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel ;
	using System.Drawing ;
	using System.Text ;
	using System.Windows.Forms ;
	using LANSANIA.MMC.Library.Forms.Wizard;
	using LANSANIA.MMC.SnapIn.Configuration;
	using LANSANIA.MMC.SnapIn.Configuration.Models;
	using LANSANIA.Server.Definition.Models;
	using LANSANIA.MMC.SnapIn.Configuration.Resources ;
	
	public class SelectMethodPage : WizardPageInterior
	{
		#region Member Variable Declaration
		
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// These models are read from Settings on every activation. The entity and association
		/// models are alternatives, and the entity one is used whenever it is present.
		/// </summary>
		private LANSANIA.MMC.SnapIn.Configuration.Models.CollaborationModel collaborationModel;
		private LANSANIA.MMC.SnapIn.Configuration.Models.EntityJournalsModel entityJournalsModel;
		private LANSANIA.MMC.SnapIn.Configuration.Models.EntityQueriesModel entityQueriesModel;
		private LANSANIA.MMC.SnapIn.Configuration.Models.AssociationJournalsModel associationJournalsModel;
		private LANSANIA.MMC.SnapIn.Configuration.Models.AssociationQueriesModel associationQueriesModel;

		/// <summary>
		/// Text form of componentType, inserted into the resource keys for the title and subtitle.
		/// </summary>
		private string componentTypeName = string.Empty;
		/// <summary>
		/// Set by Initialize from the NodeType setting. It stays Unknown for node types Initialize
		/// does not map, and then ListConfiguredComponents adds no items.
		/// </summary>
		private ComponentType componentType = ComponentType.Unknown;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.ListView lsvBaseMethods;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		
		#endregion  Member Variable Declaration
		
		public SelectMethodPage()
		{
            // This call is required by the Windows Form Designer.
			this.InitializeComponent();
        }

		#region private Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SelectMethodPage));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lsvBaseMethods = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Text = resources.GetString("titleLabel.Text");
            // 
            // subtitleLabel
            // 
            this.subtitleLabel.Name = "subtitleLabel";
            this.subtitleLabel.Text = resources.GetString("subtitleLabel.Text");
            // 
            // headerPanel
            // 
            this.headerPanel.Name = "headerPanel";
            // 
            // headerPicture
            // 
            this.headerPicture.Name = "headerPicture";
            // 
            // headerSeparator
            // 
            this.headerSeparator.Name = "headerSeparator";
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
            this.imageList1.ImageSize = ((System.Drawing.Size)(resources.GetObject("imageList1.ImageSize")));
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // lsvBaseMethods
            // 
            this.lsvBaseMethods.AccessibleDescription = resources.GetString("lsvBaseMethods.AccessibleDescription");
            this.lsvBaseMethods.AccessibleName = resources.GetString("lsvBaseMethods.AccessibleName");
            this.lsvBaseMethods.Alignment = ((System.Windows.Forms.ListViewAlignment)(resources.GetObject("lsvBaseMethods.Alignment")));
            this.lsvBaseMethods.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("lsvBaseMethods.Anchor")));
            this.lsvBaseMethods.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("lsvBaseMethods.BackgroundImage")));
            this.lsvBaseMethods.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
                    this.columnHeader1,
                    this.columnHeader2});
            this.lsvBaseMethods.Dock = ((System.Windows.Forms.DockStyle)(resources.GetObject("lsvBaseMethods.Dock")));
            this.lsvBaseMethods.Enabled = ((bool)(resources.GetObject("lsvBaseMethods.Enabled")));
            this.lsvBaseMethods.Font = ((System.Drawing.Font)(resources.GetObject("lsvBaseMethods.Font")));
            this.lsvBaseMethods.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("lsvBaseMethods.ImeMode")));
            this.lsvBaseMethods.LabelWrap = ((bool)(resources.GetObject("lsvBaseMethods.LabelWrap")));
            this.lsvBaseMethods.Location = ((System.Drawing.Point)(resources.GetObject("lsvBaseMethods.Location")));
            this.lsvBaseMethods.Name = "lsvBaseMethods";
            this.lsvBaseMethods.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("lsvBaseMethods.RightToLeft")));
            this.lsvBaseMethods.Size = ((System.Drawing.Size)(resources.GetObject("lsvBaseMethods.Size")));
            this.lsvBaseMethods.SmallImageList = this.imageList1;
            this.lsvBaseMethods.TabIndex = ((int)(resources.GetObject("lsvBaseMethods.TabIndex")));
            this.lsvBaseMethods.Text = resources.GetString("lsvBaseMethods.Text");
            this.lsvBaseMethods.View = System.Windows.Forms.View.Details;
            this.lsvBaseMethods.Visible = ((bool)(resources.GetObject("lsvBaseMethods.Visible")));
            this.lsvBaseMethods.SelectedIndexChanged += new System.EventHandler(this.lsvBaseMethods_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = resources.GetString("columnHeader1.Text");
            this.columnHeader1.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader1.TextAlign")));
            this.columnHeader1.Width = ((int)(resources.GetObject("columnHeader1.Width")));
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = resources.GetString("columnHeader2.Text");
            this.columnHeader2.TextAlign = ((System.Windows.Forms.HorizontalAlignment)(resources.GetObject("columnHeader2.TextAlign")));
            this.columnHeader2.Width = ((int)(resources.GetObject("columnHeader2.Width")));
            // 
            // SelectMethodPage
            // 
            this.AccessibleDescription = resources.GetString("$this.AccessibleDescription");
            this.AccessibleName = resources.GetString("$this.AccessibleName");
            this.AutoScroll = ((bool)(resources.GetObject("$this.AutoScroll")));
            this.AutoScrollMargin = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMargin")));
            this.AutoScrollMinSize = ((System.Drawing.Size)(resources.GetObject("$this.AutoScrollMinSize")));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.lsvBaseMethods);
            this.Enabled = ((bool)(resources.GetObject("$this.Enabled")));
            this.Font = ((System.Drawing.Font)(resources.GetObject("$this.Font")));
            this.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("$this.ImeMode")));
            this.Location = ((System.Drawing.Point)(resources.GetObject("$this.Location")));
            this.Name = "SelectMethodPage";
            this.RightToLeft = ((System.Windows.Forms.RightToLeft)(resources.GetObject("$this.RightToLeft")));
            this.Size = ((System.Drawing.Size)(resources.GetObject("$this.Size")));
            this.Controls.SetChildIndex(this.lsvBaseMethods, 0);
            this.Controls.SetChildIndex(this.headerPanel, 0);
            this.Controls.SetChildIndex(this.headerSeparator, 0);
            this.Controls.SetChildIndex(this.titleLabel, 0);
            this.Controls.SetChildIndex(this.subtitleLabel, 0);
            this.Controls.SetChildIndex(this.headerPicture, 0);
            this.ResumeLayout(false);

        }
        #endregion

        #region Initialization

        /// <summary>
        /// Runs on every activation. Entity and association nodes of the same kind map to one
        /// component type, so one page serves both.
        /// </summary>
        private void Initialize()
        {
            headerPicture.Image = LANSANIA.MMC.SnapIn.Configuration.Resources.Resource_Image_PredefinedMethod_Large.GetImage();
			
			AdapterExtensionType nodeType = (AdapterExtensionType)base.Settings["NodeType"];
			switch(nodeType)
			{
				case AdapterExtensionType.EntityJournalNode:
				case AdapterExtensionType.AssociationJournalNode:
					this.componentType = ComponentType.Journals;
					this.componentTypeName = ComponentType.Journals.ToString();
					break;
				case AdapterExtensionType.EntityQueryNode:
				case AdapterExtensionType.AssociationQueryNode:
					this.componentType = ComponentType.Queries;
					this.componentTypeName = ComponentType.Queries.ToString();
					break;
			}

			// For example, a query node gives the key
			// Wizard.PredefinedMethod.SelectMethodPage.Queries.Title.
			titleLabel.Text = LANSANIA.MMC.SnapIn.Configuration.Resources.ResourceFactory.CreateStringResource(string.Format("Wizard.PredefinedMethod.SelectMethodPage.{0}.Title",componentTypeName)).GetResource();
			subtitleLabel.Text = LANSANIA.MMC.SnapIn.Configuration.Resources.ResourceFactory.CreateStringResource(string.Format("Wizard.PredefinedMethod.SelectMethodPage.{0}.SubTitle",componentTypeName)).GetResource();
        }
        #endregion

        public override bool OnSetActive()
        {
			// If the base page refuses activation, nothing is loaded.
			if(!base.OnSetActive())
			{
				return false;
			}
			
            Initialize();

			this.collaborationModel = base.Settings["CollaborationModel"] as CollaborationModel;
			this.entityJournalsModel = base.Settings["EntityJournalsModel"] as EntityJournalsModel;
			this.entityQueriesModel = base.Settings["EntityQueriesModel"] as EntityQueriesModel;
			this.associationJournalsModel = base.Settings["AssociationJournalsModel"] as AssociationJournalsModel;
			this.associationQueriesModel = base.Settings["AssociationQueriesModel"] as AssociationQueriesModel;
			
			// Listing the models may reach the server. If the socket connection is lost, the page
			// shows a warning, leaves only Cancel available and refuses activation.
			try 
			{
				ListConfiguredComponents();
			}
			catch(System.Net.Sockets.SocketException)
			{
				MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.SetWizardButtons(WizardButton.Cancel);
				return false;
			}

			// The list was just cleared and refilled, so no item is selected yet. This normally
			// leaves Next disabled until the user picks a method.
			this.SetWizardButtons(WizardButton.Back | (CheckEnabled() ? WizardButton.Next : WizardButton.Disabled));
			
			return true;
        }

		/// <summary>
		/// Every item added by AddIntegrationMethods carries an ItemTag, so in practice this check
		/// means exactly one item is selected.
		/// </summary>
		protected override bool CheckEnabled()
		{
			return this.lsvBaseMethods.SelectedItems.Count == 1 
				&& this.lsvBaseMethods.SelectedItems[0].Tag != null;
		}
        
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Rebuilds the list from the current component type's entity model if it is set, otherwise
		/// from its association model. Each journal or query adds its own methods.
		/// </summary>
		private void ListConfiguredComponents()
		{
			this.lsvBaseMethods.Items.Clear();
			switch(this.componentType)
			{
				case ComponentType.Journals:
					if(this.entityJournalsModel != null)
					{
						//Entity
						foreach(JournalInfo entityJournalInfo in this.entityJournalsModel.EntityJournalInfos)
						{
							this.AddIntegrationMethods(entityJournalInfo.IntegrationMethodInfos, entityJournalInfo);
						}
					}
					else
					{
						//Association
						foreach(JournalInfo associationJournalInfo in this.associationJournalsModel.AssociationJournalInfos)
						{
							this.AddIntegrationMethods(associationJournalInfo.IntegrationMethodInfos, associationJournalInfo);
						}
					}
					break;
				case ComponentType.Queries:
					if(this.entityQueriesModel != null)
					{
						//Entity
						foreach(LANSANIA.Server.Definition.Models.QueryInfo entityQueryInfo in this.entityQueriesModel.EntityQueryInfos)
						{
							this.AddIntegrationMethods(entityQueryInfo.IntegrationMethodInfos, entityQueryInfo);
						}
					}
					else
					{
						//Association
						foreach(LANSANIA.Server.Definition.Models.QueryInfo associationQueryInfo in this.associationQueriesModel.AssociationQueryInfos)
						{
							this.AddIntegrationMethods(associationQueryInfo.IntegrationMethodInfos, associationQueryInfo);
						}
					}
					break;
			}
		}

		/// <summary>
		/// Adds one row per qualifying method: the method name in the first column and the owner's
		/// display name in the second. Example: a journal method with parameters (string, token,
		/// retval) passes, because the string is supported, the token is accepted and the retval is
		/// ignored. A query method whose only parameter is a token fails, because the token check
		/// applies to journals only.
		/// </summary>
		private void AddIntegrationMethods(Server.Definition.Models.IntegrationMethodInfos integrationMethodInfos, Server.Definition.Models.Base.ConfigurationModelBase model)
		{
			ListViewItem baseMethodData;
			bool validIntegrationMethod = false;
			bool paramTokenExist = false;

			foreach (Server.Definition.Models.IntegrationMethodInfo integrationMethod in integrationMethodInfos)
			{
				// Methods already marked predefined are skipped, and only the others are offered
				// as a base.
				if ( ! integrationMethod.IsPredefined)
				{
					validIntegrationMethod = true;
					// Reset per method, so one method's token does not count for the next.
					paramTokenExist = false;
					baseMethodData = new ListViewItem(integrationMethod.DisplayName);
					baseMethodData.ImageIndex = 0;
					baseMethodData.Tag = new ItemTag(integrationMethod, model); //IntegrationMethod object

					foreach (Server.Definition.Models.IntegrationParameterInfo integrationMethodParam in integrationMethod.IntegrationParameterInfos)
					{
						if (!integrationMethodParam.IsRetval)
						{
							// Each non-return parameter overwrites the flag, so the method stays
							// valid only while every such parameter passes.
							validIntegrationMethod = this.IsSupportedConstValueType(integrationMethodParam);
							// Once a token has been found, this branch is not taken again. A
							// second unsupported parameter therefore ends the loop with the method
							// invalid.
							if (!validIntegrationMethod && !paramTokenExist && this.componentType == ComponentType.Journals)
							{
								paramTokenExist = this.IsParamToken(integrationMethodParam);
								validIntegrationMethod = paramTokenExist;
							}

							if (!validIntegrationMethod) break;
						}
					}
					if (validIntegrationMethod )
					{
						// A journal method without a token parameter is left out, including one
						// with no parameters at all.
						if (this.componentType == ComponentType.Journals && paramTokenExist == false)
						{
							continue;
						}
						// The cast follows the component type, matching the model passed in by
						// ListConfiguredComponents.
						if(this.componentType == ComponentType.Journals)
							baseMethodData.SubItems.Add(((JournalInfo)model).DisplayName); // Name of the Journal object
						else
							baseMethodData.SubItems.Add(((QueryInfo)model).DisplayName); // Name of the Query object
						this.lsvBaseMethods.Items.Add(baseMethodData);
					}
				}
			}
		}

		private bool IsSupportedConstValueType(LANSANIA.Server.Definition.Models.IntegrationParameterInfo integrationMethodParam)
		{
			// Type.GetType returns null for a name it cannot resolve, and that counts as
			// unsupported.
			Type objectType = Type.GetType(integrationMethodParam.TypeAssemblyQualifiedName);
			if (objectType == null)
			{
				return false;
			}
			
			// Matching uses the full type name. For example, both System.Int32 and its Ais
			// counterpart pass, while any type not listed returns false.
			string typeName = objectType.ToString();
			switch (typeName)
			{
				case "System.String":           //Single-line text          
				case "LANSANIA.Adapter.Data.Types.AisString":
				case "LANSANIA.Adapter.Data.Types.AisBoolean":          //Yes/No        
				case "System.Boolean":
				case "LANSANIA.Adapter.Data.Types.AisInt":              //Integer
				case "System.Int32":
				case "LANSANIA.Adapter.Data.Types.AisLong":             //Long Integer
				case "System.Int64":
				case "LANSANIA.Adapter.Data.Types.AisDateTime":         //Date
				case "System.DateTime":
				case "LANSANIA.Adapter.Data.Types.AisByte":             //Byte
				case "System.Byte":
				case "LANSANIA.Adapter.Data.Types.AisDecimal":          //Decimal
				case "System.Decimal":
				case "LANSANIA.Adapter.Data.Types.AisDouble":           //Double
				case "System.Double":
				case "LANSANIA.Adapter.Data.Types.AisGuid":             //Replication ID
				case "System.Guid":
				case "LANSANIA.Adapter.Data.Types.AisShort":            //Integer
				case "System.Int16":
				case "LANSANIA.Adapter.Data.Types.AisSingle":           //Single
				case "System.Single":
				case "LANSANIA.Adapter.Data.Types.AisBinary":           //Byte Array
				case "LANSANIA.Adapter.Integration.Identity":           //Lookup field
					return true;
				default:
					return false;

			}

		}
		/// <summary>
		/// True if the parameter type is named IJournalToken, or implements an interface with that
		/// name. The match is by simple name, without the namespace. Any exception, such as the one
		/// raised when the type name does not resolve, yields false.
		/// </summary>
		private bool IsParamToken(LANSANIA.Server.Definition.Models.IntegrationParameterInfo parameter)
		{
			try
			{
				if (Type.GetType(parameter.TypeAssemblyQualifiedName).Name == "IJournalToken")
				{
                    return true;
                }
				foreach (Type typ in Type.GetType(parameter.TypeAssemblyQualifiedName).GetInterfaces())
				{
					if (typ.Name == "IJournalToken")
					{
						return true;	
					}

				}
            }
			catch(Exception)
			{
			}
			return false;
		}
        /// <summary>
        /// Hands the selection to later pages. Both keys are removed first, so going Back and
        /// choosing again replaces the earlier values instead of adding duplicates.
        /// </summary>
        public override string OnWizardNext()
        {
			try
			{
				if(base.Settings.ContainsKey("IntegrationMethodInfo"))
				{
					base.Settings.Remove("IntegrationMethodInfo");
				}
				if(base.Settings.ContainsKey("InfoObject"))
				{
					base.Settings.Remove("InfoObject");
				}
				// The method is stored through Clone(). The owning journal or query model is
				// stored as the same reference held by the item.
				base.Settings.Add(
					"IntegrationMethodInfo"
					, ((ItemTag)this.lsvBaseMethods.SelectedItems[0].Tag).Method.Clone()
					);
				base.Settings.Add(
					"InfoObject"
					, ((ItemTag)this.lsvBaseMethods.SelectedItems[0].Tag).Model
					);
				return base.OnWizardNext();
			}
			catch(System.Net.Sockets.SocketException)
			{
				// On a lost connection the page warns, allows only Cancel, drops the
				// ConfiguredComponent setting and returns an empty string instead of the base
				// result.
				MessageBox.Show(this, Resource_LostServerExceptionCloseMMC_Text.GetString(), Resource_LostServerException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				this.SetWizardButtons(WizardButton.Cancel);
				base.Settings.Remove("ConfiguredComponent");
				return "";
			}
        }

		/// <summary>
		/// Re-evaluates Next each time the selection changes, using the same rule as activation.
		/// </summary>
		private void lsvBaseMethods_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			this.SetWizardButtons(WizardButton.Back | (this.CheckEnabled()?WizardButton.Next:WizardButton.Disabled));
		}
		/// <summary>
		/// Pairs a listed method with the journal or query it belongs to, so OnWizardNext can pass
		/// both on.
		/// </summary>
		private class ItemTag
		{
			private LANSANIA.Server.Definition.Models.IntegrationMethodInfo method;
			private LANSANIA.Server.Definition.Models.Base.ConfigurationModelBase model;
			public ItemTag(LANSANIA.Server.Definition.Models.IntegrationMethodInfo method, LANSANIA.Server.Definition.Models.Base.ConfigurationModelBase model)
			{
				this.method = method;
				this.model = model;
			}

			public LANSANIA.Server.Definition.Models.IntegrationMethodInfo Method
			{
				get{return this.method;}
				set{method = value;}
			}
			public LANSANIA.Server.Definition.Models.Base.ConfigurationModelBase Model
			{
				get{return this.model;}
				set{model = value;}
			}

		}
	}
}
