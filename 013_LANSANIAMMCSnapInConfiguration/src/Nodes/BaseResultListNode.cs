/*
 * Serves as a shared base for result-list nodes that wrap a document model. It picks the node's
 * open, closed and result image indices from that model's state, using one of three icon sets held
 * in the nine protected slots. It also wraps property-sheet creation so failures are logged, shown
 * to the user and raised as an error event, while exceptions on the sheet's thread get an error
 * box after base handling.
 */
using System;
using System.Threading;
using System.Drawing;

using LANSANIA.MMC.Library;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using static LANSANIA.MMC.Library.Forms.PropertySheet;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    public class BaseResultListNode : ResultListNode, IHelpNode
    {
        #region private members
        /// <summary>
        /// Shared with derived nodes and exposed through Model; SetIcons dereferences it, so it
        /// must be non-null before icons are set.
        /// </summary>
        protected BaseDocumentModel model;

        /// <summary>
        /// Three icon triples (open, closed, result) for the disabled, not-configured and default
        /// states; any slot left unset keeps default(Icons), so its cast in SetIcons yields index
        /// 0.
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
        #endregion

        #region constructor
        public BaseResultListNode(SnapinBase snapin, BaseDocumentModel model)
            : base(snapin)
        {
            this.model = model;
        }
        #endregion

        #region public properties
        public BaseDocumentModel Model
        {
            get { return model; }
            set { model = value; }
        }
        #endregion

        #region protected properties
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
        #endregion

        #region overrided methods
        public override Icon PropertySheetIcon
        {
            get { return Branding.BrandingResource_Icon_App_Medium.GetIcon(); }
        }

        #region IHelpNode
        /// <summary>
        /// Help file comes from the owning snap-in rather than from this node.
        /// </summary>
        string IHelpNode.HelpFile
        {
            get { return this.Snapin.HelpFile; }
        }

        /// <summary>
        /// Returns this node's inherited helpFile value, not the snap-in's HelpFile.
        /// </summary>
        string IHelpNode.HelpLink
        {
            get { return this.helpFile; }
        }
        #endregion

        /// <summary>
        /// Catches any exception from base creation so it does not propagate: it is logged under
        /// the PropertySheet category, the user sees an error box, and
        /// OnPropertySheetActionErrorRaised is raised carrying the exception so listeners learn of
        /// the failure.
        /// </summary>
        protected override void CreatePropertySheet()
        {
            try
            {
                base.CreatePropertySheet();
            }
            catch (Exception ex)
            {
                Snapin.LogManager.Append(ex, "Error on creating property sheet", "PropertySheet");
                this.Snapin.ShowMessageBox(Resources.Resource_GeneralNodeShowPropertiesExceptionWithReferenceToEventNode.GetString(), Resources.Resource_GeneralNodeShowPropertiesException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Error);
                this.OnPropertySheetActionErrorRaised(this, new PropertySheetActionErrorRaisedArgs(Resources.Resource_GeneralNodeShowPropertiesException.GetString(), ex));
            }
        }

        /// <summary>
        /// Base handling runs first, then the same error box used by CreatePropertySheet is shown;
        /// this override adds no log entry or error event of its own.
        /// </summary>
        protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
        {
            base.OnPropertySheetThreadException (sender, t);
            this.Snapin.ShowMessageBox(Resources.Resource_GeneralNodeShowPropertiesExceptionWithReferenceToEventNode.GetString(), Resources.Resource_GeneralNodeShowPropertiesException_Caption.GetString(), MessageBoxButtons.OK, MessageBoxIcons.Error);
        }

        #endregion

        #region protected methods
        /// <summary>
        /// Checks are ordered: a model that is not referencing gets disabled icons even when
        /// IsConfigured is true. For example IsReferencing=true with IsConfigured=false picks the
        /// not-configured triple, and both true picks the default triple. Each branch sets all
        /// three indices, so no index from an earlier state survives.
        /// </summary>
        protected virtual void SetIcons()
        {
            if (!Model.IsReferencing)
            {
                this.OpenImageIndex = (int)DisabledOpenIcon;
                this.ClosedImageIndex = (int)DisabledClosedIcon;
                this.ResultImageIndex = (int)DisabledResultIcon;
            }
            else if (!Model.IsConfigured)
            {
                this.OpenImageIndex = (int)NotConfiguredOpenIcon;
                this.ClosedImageIndex = (int)NotConfiguredClosedIcon;
                this.ResultImageIndex = (int)NotConfiguredResultIcon;
            }
            else // DEFAULT
            {
                this.OpenImageIndex = (int)DefaultOpenIcon;
                this.ClosedImageIndex = (int)DefaultClosedIcon;
                this.ResultImageIndex = (int)DefaultResultIcon;
            }
        }
        #endregion
    }
}
