/*
 * Gives scope-tree nodes a document model and picks their open, closed and result-pane image
 * indexes from three icon sets, chosen by the model's state. Subclasses fill the nine protected
 * icon properties before calling SetIcons. A failure while creating the property sheet is logged,
 * shown to the user and passed to OnPropertySheetActionErrorRaised, which subclasses can override.
 */
using System;
using System.Drawing;
using System.Threading;
using LANSANIA.Branding;
using LANSANIA.Diagnostics;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using static LANSANIA.MMC.Library.Forms.PropertySheet;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
	public class BaseScopeHeaderNode : ScopeHeaderNode, IHelpNode
	{
		/// <summary>
		/// Source of the IsReferencing and IsConfigured flags that SetIcons reads; the Model setter
		/// lets a subclass swap it.
		/// </summary>
		private BaseDocumentModel model;
		
		/// <summary>
		/// Nine icon slots, three per state; until a subclass assigns them they hold the default
		/// value of Icons.
		/// </summary>
		private Icons disabledOpenIcon;
		private Icons disabledClosedIcon;
		private Icons disabledResultIcon;
		
		private Icons notConfiguredOpenIcon;
		private Icons notConfiguredClosedIcon;
		private Icons notConfiguredResultIcon;
		
		private Icons defaultOpenIcon;
		private Icons defaultClosedIcon;
		private Icons defaultResultIcon;

		public BaseScopeHeaderNode(SnapinBase snapin, BaseDocumentModel model) : base(snapin)
		{
			this.model = model;
		}

		#region Properties
		public BaseDocumentModel Model
		{
			get { return model; }
			set { model = value; }
		}

		protected Icons DisabledOpenIcon
		{
			get { return disabledOpenIcon; }
			set { disabledOpenIcon = value; }
		}

		protected Icons DisabledClosedIcon
		{
			get { return disabledClosedIcon; }
			set { disabledClosedIcon = value; }
		}

		protected Icons DisabledResultIcon
		{
			get { return disabledResultIcon; }
			set { disabledResultIcon = value; }
		}

		protected Icons NotConfiguredOpenIcon
		{
			get { return notConfiguredOpenIcon; }
			set { notConfiguredOpenIcon = value; }
		}

		protected Icons NotConfiguredClosedIcon
		{
			get { return notConfiguredClosedIcon; }
			set { notConfiguredClosedIcon = value; }
		}

		protected Icons NotConfiguredResultIcon
		{
			get { return notConfiguredResultIcon; }
			set { notConfiguredResultIcon = value; }
		}

		protected Icons DefaultOpenIcon
		{
			get { return defaultOpenIcon; }
			set { defaultOpenIcon = value; }
		}

		protected Icons DefaultClosedIcon
		{
			get { return defaultClosedIcon; }
			set { defaultClosedIcon = value; }
		}

		protected Icons DefaultResultIcon
		{
			get { return defaultResultIcon; }
			set { defaultResultIcon = value; }
		}

		public override System.Drawing.Icon PropertySheetIcon
		{
			get { return BrandingResource_Icon_App_Medium.GetIcon(); }
		}
		#endregion

		#region IHelpNode Members

		string IHelpNode.HelpFile
		{
			get { return base.Snapin.HelpFile; }
		}

		/// <summary>
		/// Unlike HelpFile, which comes from the snap-in, this returns the helpFile field that
		/// subclasses set.
		/// </summary>
		string IHelpNode.HelpLink
		{
			get { return base.helpFile; }
		}
		#endregion

		/// <summary>
		/// Any failure of the base sheet creation stops here: it is logged under the PropertySheet
		/// category, shown in an error box, then raised as an action error for overriding handlers.
		/// </summary>
		protected override void CreatePropertySheet()
		{
			try
			{
				base.CreatePropertySheet();
			}
			catch (Exception ex)
			{
				base.Snapin.LogManager.Append(ex, "Error on creating property sheet", "PropertySheet");
				snapin.ShowMessageBox(Resource_GeneralNodeShowPropertiesExceptionWithReferenceToEventNode.GetString(), Resource_GeneralNodeShowPropertiesException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Error);
				OnPropertySheetActionErrorRaised(this, new PropertySheetActionErrorRaisedArgs(Resource_GeneralNodeShowPropertiesException.GetString(), ex));
			}
		}

		/// <summary>
		/// The base handles the exception first, then the same error text used when sheet creation
		/// fails is shown.
		/// </summary>
		protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
		{
			base.OnPropertySheetThreadException(sender, t);

			snapin.ShowMessageBox(Resource_GeneralNodeShowPropertiesExceptionWithReferenceToEventNode.GetString(), Resource_GeneralNodeShowPropertiesException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Error);
		}

		/// <summary>
		/// Sets the icons.
		/// </summary>
		protected virtual void SetIcons()
		{
			// Referencing decides first: a model that is not referencing shows the disabled set
			// whatever IsConfigured says. For example, IsReferencing true and IsConfigured false
			// gives the not-configured set, and both true gives the default set.
			if (!Model.IsReferencing)
			{
				// Each Icons value is cast to its integer and used directly as the image index.
				OpenImageIndex = (int)this.DisabledOpenIcon;
				ClosedImageIndex = (int)this.DisabledClosedIcon;
				ResultImageIndex = (int)this.DisabledResultIcon;
			}
			else
			{
				if (!Model.IsConfigured)
				{
					OpenImageIndex = (int)this.NotConfiguredOpenIcon;
					ClosedImageIndex = (int)this.NotConfiguredClosedIcon;
					ResultImageIndex = (int)this.NotConfiguredResultIcon;
				}
				else
				{
					OpenImageIndex = (int)this.DefaultOpenIcon;
					ClosedImageIndex = (int)this.DefaultClosedIcon;
					ResultImageIndex = (int)this.DefaultResultIcon;
				}
			}
		}
	}
}
