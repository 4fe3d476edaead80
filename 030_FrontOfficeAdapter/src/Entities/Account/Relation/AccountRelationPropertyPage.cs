using System;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.UI;

namespace FrontOffice.Adapter.Entities.Account.Relation
{
	/// <summary>
	/// Property page for selecting the target identity of an account relation.
	/// </summary>
	public class AccountRelationPropertyPage : System.Windows.Forms.UserControl, IPropertyPageContext
	{
		private LANSANIA.Adapter.Integration.UI.PropertyPage page;
		private System.Windows.Forms.Label lblConnectionString;
		private AccountRelations component;
		private Config config;
		private System.Windows.Forms.ComboBox cbxIdentities;
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public AccountRelationPropertyPage()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}


		/// <summary>
		/// Rebuilds the list from every application three Parent levels above the component, adding
		/// the identity provider of each entity and then each standalone identity. The item
		/// matching the stored Application and Identity becomes selected; if several match, the
		/// last one added wins.
		/// </summary>
		private void FillIdentities() 
		{
			// Cleared first so a repeated form initialization does not append the same entries
			// again.
			cbxIdentities.Items.Clear();

			IdentityProviderName identityProviderName;

			foreach (AdapterBase adapter in component.Parent.Parent.Parent.Applications) 
			{
				// Loop over all entities of the current application an add all found identity providers 
				// to the list
				foreach (EntityBase entity in adapter.Entities) 
				{
					identityProviderName = entity.IdentityProvider.IdentityProviderName;
					cbxIdentities.Items.Add( identityProviderName );

					if( identityProviderName.ApplicationName.Equals( config.Application ) &&
						identityProviderName.IdentityName.Equals( config.Identity ))
						cbxIdentities.SelectedItem = identityProviderName;
				}

				// Loop over all identity providers of the current application an add all those to
				// the list that are not part of the entities of the application.
				foreach (IdentityBase identity in adapter.Identities) 
				{
					identityProviderName = identity.IdentityProviderName;
					cbxIdentities.Items.Add( identityProviderName );

					if( identityProviderName.ApplicationName.Equals( config.Application ) &&
						identityProviderName.IdentityName.Equals( config.Identity ))
						cbxIdentities.SelectedItem = identityProviderName;
				}
			}
		}

		public PropertyPage PropertyPage 
		{
			get { return this.page;	}
			set 
			{
				// The casts expect an AccountRelations component and a Config configuration;
				// anything else throws InvalidCastException. Each assignment subscribes the three
				// handlers once more.
				this.page = value;
				// Cast to our component type; so that we can easily access the source code completition.
				this.component = (AccountRelations)this.page.Component;
				this.config    = (Config)this.page.Configuration;
				// Add the events
				this.page.OnApplyEvent += new System.EventHandler(this.onApply);
				this.page.OnValidateEvent += new System.EventHandler(this.onValidate);
				this.page.OnInitializeFormEvent +=new EventHandler(onInitForm);
			}
		}

		private void onInitForm(Object sender, EventArgs e)
		{
			this.FillIdentities();
		}

		/// <summary>
		/// With nothing selected, the stored Application and Identity keep their previous values.
		/// </summary>
		private void onApply(Object sender, EventArgs e)
		{
			if( cbxIdentities.SelectedItem != null )
			{
				IdentityProviderName identityProviderName = (IdentityProviderName)( cbxIdentities.SelectedItem ); 
				config.Application = identityProviderName.ApplicationName;
				config.Identity    = identityProviderName.IdentityName;
			}
		}

		/// <summary>
		/// Valid only when an item is selected and the root can resolve its provider; any exception
		/// from the lookup is turned into an invalid result rather than propagated.
		/// </summary>
		private void onValidate(Object sender, System.EventArgs e) 
		{
			ValidateEventArgs args = (ValidateEventArgs)e;

			if( cbxIdentities.SelectedItem != null) 
			{
				try 
				{
					IdentityProviderName    identityProviderName;
					IIdentityProvider		identityProvider;

					identityProviderName = (IdentityProviderName)( cbxIdentities.SelectedItem ); 

					// Check for provider 
					identityProvider = component.Parent.Parent.Parent.GetIdentityProvider( identityProviderName );
					
					args.Valid = true;
				} 
				catch(Exception) 
				{
					args.Valid = false;
				}			
			} 
			else 
			{
				args.Valid = false;
			}
		}
		
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) 
		{
			if( disposing ) 
			{
				if( components != null ) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblConnectionString = new System.Windows.Forms.Label();
			this.cbxIdentities = new System.Windows.Forms.ComboBox();
			this.SuspendLayout();
			// 
			// lblConnectionString
			// 
			this.lblConnectionString.Location = new System.Drawing.Point(8, 8);
			this.lblConnectionString.Name = "lblConnectionString";
			this.lblConnectionString.Size = new System.Drawing.Size(312, 24);
			this.lblConnectionString.TabIndex = 2;
			this.lblConnectionString.Text = "Please select a target Identity this relation belongs to.";
			// 
			// cbxIdentities
			// 
			this.cbxIdentities.Location = new System.Drawing.Point(11, 35);
			this.cbxIdentities.Name = "cbxIdentities";
			this.cbxIdentities.Size = new System.Drawing.Size(288, 21);
			this.cbxIdentities.TabIndex = 3;
			this.cbxIdentities.SelectedIndexChanged += new System.EventHandler(this.cbxIdentities_SelectedIndexChanged);
			// 
			// AccountRelationPropertyPage
			// 
			this.Controls.Add(this.cbxIdentities);
			this.Controls.Add(this.lblConnectionString);
			this.Name = "AccountRelationPropertyPage";
			this.Size = new System.Drawing.Size(330, 353);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Setting SelectedItem in FillIdentities also raises this event, so the initial selection
		/// already enables Apply.
		/// </summary>
		private void cbxIdentities_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Say to the propertyPage, that the user has made a change,
			// so the Apply-Button gets activated.
			this.page.ActivateApply();
		}
	}
}
