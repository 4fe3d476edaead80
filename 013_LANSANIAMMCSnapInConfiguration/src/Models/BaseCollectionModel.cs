/*
 * Base model for collection nodes: subclasses override Infos, CreateChildInfo() and
 * AddChildInfoService, and the base uses them to build a named child document from a display name.
 * It also keeps a list of open wizard forms. While that list is non-empty it reports a conflict
 * with the current operation, and its compensation step activates each open wizard.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using LANSANIA.Server.Definition;
using LANSANIA.Server.Definition.Models;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library.Forms.Wizard;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public class BaseCollectionModel : BaseModel
    {
        /// <summary>
        /// Wizard forms currently open for this model; OpenWizard and CloseWizard are the only
        /// members that add to it or remove from it.
        /// </summary>
        private ArrayList openWizardPages;

        public BaseCollectionModel(LogManager logManager) : base(logManager)
        {
            openWizardPages = new ArrayList();
        }

        /// <summary>
        /// Throws unless a subclass overrides it; CreateChildInfo(string, string, string) reads it,
        /// so that overload fails too without an override.
        /// </summary>
        public virtual DocumentCollectionBase Infos
        {
            get { throw new NotImplementedException("ImportComponent not implemented."); }
        }

        #region add functionality for inheriting classes

        protected virtual DocumentCollectionBase CreateInfos()
        {
            throw new NotImplementedException("ImportComponent not implemented.");
        }

        protected virtual DocumentBase CreateChildInfo()
        {
            throw new NotImplementedException("ImportComponent not implemented.");
        }

        protected virtual DocumentBase AddChildInfoService(DocumentBase documentBase)
        {
            throw new NotImplementedException("ImportComponent not implemented.");
        }

        /// <summary>
        /// Gets the empty child from the subclass factory. It filters displayName into an
        /// identifier and passes that, with the existing Infos and defaultName, to CreateCaption to
        /// get the stored Name. DisplayName and Description are stored as given.
        /// </summary>
        protected virtual DocumentBase CreateChildInfo(string displayName, string defaultName, string description)
        {
            DocumentBase documentBase = CreateChildInfo();

            string name = CommonHelpers.FilterIdentifier(displayName);
            name = CommonHelpers.CreateCaption(Infos, defaultName, name);

            documentBase.Name = name;
            documentBase.DisplayName = displayName;
            documentBase.Description = description;

            return documentBase;
        }

        protected override bool HasConflictWithOperation
        {
            get { return openWizardPages.Count > 0; }
        }

        protected override void CompensationOperation()
        {
            foreach (WizardFormBase wizard in openWizardPages)
                wizard.Activate();
        }

        private void OpenWizard(WizardFormBase wizard)
        {
            openWizardPages.Add(wizard);
        }

        private void CloseWizard(WizardFormBase wizard)
        {
            openWizardPages.Remove(wizard);
        }

        #endregion
    }
}
