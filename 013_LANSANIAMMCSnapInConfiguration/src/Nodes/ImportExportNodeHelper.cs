/*
 * Adds Export and Import task menu items to a node and, when one is chosen, checks rights, then
 * checks open forms, then opens the matching wizard. Which constructor is used sets the mode: a
 * single model gets Export only, while a collection gets Export and Import. Both handlers show a
 * message box and stop if the model's check throws. Rights failures show a resource text, and any
 * other exception shows its own message.
 */
using System;
using System.Text;
using LANSANIA.MMC.Library.Forms.Wizard;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;

using LANSANIA.MMC.SnapIn.Configuration.Resources;

using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    /// <summary>
    /// Класс, определяющий общие условия Import/Export нод в Configuration Snap-In
    /// </summary>
    public class ImportExportNodeHelper
    {
        BaseNode baseNode;
        SnapinBase snapin;

        BaseCollaborationDocumentModel baseDocumentModel;
        BaseCollaborationDocumentModelCollection baseDocumentModelCollection;
        MenuItem exportMenuItem;
        MenuItem importMenuItem;

        string componentTypeDescription;

        /// <summary>
        /// Single-model mode: the collection field stays null, so IsSingleModel is true and only
        /// Export is offered.
        /// </summary>
        public ImportExportNodeHelper(BaseNode baseNode, BaseCollaborationDocumentModel baseDocumentModel, SnapinBase snapin, string componentTypeDescription)
        {
            this.baseNode = baseNode;
            this.snapin = snapin;
            this.baseDocumentModel = baseDocumentModel;
            this.componentTypeDescription = componentTypeDescription;
            this.InitializeMenuItems();
        }

        /// <summary>
        /// Collection mode: the single-model field stays null, so IsSingleModel is false and both
        /// Export and Import are offered.
        /// </summary>
        public ImportExportNodeHelper(BaseNode baseNode, BaseCollaborationDocumentModelCollection baseDocumentModelCollection, SnapinBase snapin, string componentTypeDescription)
        {
            this.baseNode = baseNode;
            this.snapin = snapin;
            this.baseDocumentModelCollection = baseDocumentModelCollection;
            this.componentTypeDescription = componentTypeDescription;
            this.InitializeMenuItems();
        }

        /// <summary>
        /// Прявязывание обработчиков и добавление пунктов меню
        /// </summary>
        public void InitializeMenuItems()
        {
            this.exportMenuItem = new MenuItem(Resource_AllNodes_Export.GetString(), Resource_AllNodes_Export_Hint.GetString());
            if (!this.IsSingleModel)
            {
                this.importMenuItem = new MenuItem(Resource_AllNodes_Import.GetString(), Resource_AllNodes_Import_Hint.GetString());
                this.importMenuItem.Handler += new MenuCommandHandler(importMenuItem_Handler);
            }

            this.exportMenuItem.Handler += new MenuCommandHandler(exportMenuItem_Handler);

            this.baseNode.AddTaskMenuItem(this.exportMenuItem);
            if (!this.IsSingleModel)
            {
                this.baseNode.AddTaskMenuItem(this.importMenuItem);
            }
        }

        /// <summary>
        /// Mode is derived only from whether the single model reference is non-null.
        /// </summary>
        private bool IsSingleModel { get { return (null != this.baseDocumentModel); } }

        /// <summary>
        /// Export runs in three steps: the model's CanExport check, then the snap-in's open-forms
        /// check, then the wizard.
        /// </summary>
        private void exportMenuItem_Handler(object item, BaseNode node)
        {
            try
            {
                // The check goes to whichever object this helper holds. If it throws, the wizard
                // is never created.
                if (this.IsSingleModel)
                    this.baseDocumentModel.CanExport(true);
                else
                    this.baseDocumentModelCollection.CanExport(true);
            }
            catch (InsufficientServerRightsException)
            {
                this.snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString());
                return;
            }
            catch (Exception ex)
            {
                this.snapin.ShowMessageBox(ex.Message, "Export");
                return;
            }

            // If CheckOpenForms returns false, the handler returns without showing a wizard.
            if (!this.snapin.CheckOpenForms(this.baseNode))
                return;

            // The wizard gets the model or the collection under the same "Model" key, so it
            // receives either type.
            WizardFormBase wfb = new LANSANIA.MMC.SnapIn.Configuration.Wizards.ExportModel.WizardForm();
            if (this.IsSingleModel)
                wfb.Settings.Add("Model", this.baseDocumentModel);
            else
                wfb.Settings.Add("Model", this.baseDocumentModelCollection);
            wfb.Settings.Add("ComponentTypeDescription", this.componentTypeDescription);

            this.baseNode.ShowWizard(wfb);
        }

        /// <summary>
        /// This handler is attached only in collection mode, so the collection field is set when it
        /// runs.
        /// </summary>
        private void importMenuItem_Handler(object item, BaseNode node)
        {
            try
            {
                this.baseDocumentModelCollection.CanImport(true);
            }
            catch (InsufficientServerRightsException)
            {
                this.snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(), Resource_GrantedRights_Insufficient_Caption.GetString());
                return;
            }
            catch (Exception ex)
            {
                this.snapin.ShowMessageBox(ex.Message, "Import");
                return;
            }

            // This uses the same open-forms check as export before the import wizard is shown.
            if (!this.snapin.CheckOpenForms(this.baseNode))
                return;

            // Import settings use the same keys as export, and "Model" always holds the collection
            // here.
            WizardFormBase wfb = new LANSANIA.MMC.SnapIn.Configuration.Wizards.ImportModel.WizardForm();
            wfb.Settings.Add("Model", this.baseDocumentModelCollection);
            wfb.Settings.Add("ComponentTypeDescription", this.componentTypeDescription);

            this.baseNode.ShowWizard(wfb);
        }
    }
}
