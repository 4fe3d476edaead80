/*
 * Manages the journals that belong to one association, and creates new journals and predefined
 * integration methods on the server. It keeps no copy of the journals: AssociationJournalInfos and
 * Infos read the parent association's JournalInfos, and Update and Refresh replace that collection
 * with one fetched from the journal services. New journals and predefined methods are sent through
 * the collaboration service, addressed by application, entity and association names. Each result
 * is wrapped in an AssociationJournalModel whose parent is this collection. Export, Import and
 * ValidateImportFile pass the matching service operation and the association path to the base
 * class helpers.
 */
using System;
using System.Net.Sockets;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.Models.Helpers;
using LANSANIA.MMC.SnapIn.Configuration.Misc;

namespace LANSANIA.MMC.SnapIn.Configuration.Models
{
    public  class  AssociationJournalsModel : BaseCollaborationDocumentModelCollection
    {
        /// <summary>
        /// Owning association; every path name and every service call is reached through it.
        /// </summary>
        private  AssociationModel  associationModel;

        public AssociationJournalsModel(LogManager logManager, AssociationModel associationModel, JournalInfos journalInfos)
                : base(logManager, journalInfos, associationModel.CollaborationModel)
        {
            this.associationModel = associationModel;
                Initialize();
        }

        private void Initialize()
        {
            // Importing into and exporting the whole collection both require AdminUser.
            ImportProtectionLevel = ProtectionLevel.AdminUser;
            ExportProtectionLevel = ProtectionLevel.AdminUser;
        }

        public AssociationModel AssociationModel
        {
            get
            {
                return associationModel;
            }
        }

        public JournalInfos AssociationJournalInfos
        {
            get
            {
                // Reads through to the association on each access, so after Update or Refresh
                // callers see the new collection.
                return associationModel.AssociationInfo.JournalInfos;
            }

        }

        public string ParentPath
        {
            get
            {
                // Joins component names, not display names, with dots. For example, components
                // "App", "Ent" and "Assoc" give "App.Ent.Assoc".
                return associationModel.EntityModel.ApplicationModel.ApplicationInfo.ComponentName + "." + associationModel.EntityModel.EntityInfo.ComponentName
                    + "." + associationModel.AssociationInfo.ComponentName;
            }
        }

        internal IJournalInfoServices Service
        {
            // Null when the base service is not an IJournalInfoServices. Export, Import and
            // ValidateImportFile take their operations from it.
            get { return base.Service as IJournalInfoServices; }
        }

        public void Update()
        {
            try
            {
                // Uses ReloadJournalInfos, while Refresh uses GetJournalInfos. Either result
                // replaces the association's collection outright.
                associationModel.AssociationInfo.JournalInfos = associationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.JournalInfoServices.ReloadJournalInfos(associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, associationModel.EntityModel.EntityInfo.Name, associationModel.AssociationInfo.Name);
            }
            catch (SocketException)
            {
                // Socket failures are reported as ConnectionException; other exceptions pass
                // through.
                throw new ConnectionException("AIS Server not available");
            }
        }

        public override void Refresh()
        {
            try
            {
                // Same replacement as Update, but fetched with GetJournalInfos.
                associationModel.AssociationInfo.JournalInfos =
                        associationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.
                               JournalInfoServices.GetJournalInfos(associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                                                                   associationModel.EntityModel.EntityInfo.Name,
                                                                   associationModel.AssociationInfo.Name);
            }
            catch (SocketException)
            {
                throw new ConnectionException("AIS Server not available");
            }
        }

        #region Abstract methods impl
        public override DocumentCollectionBase Infos
        {
            get
            {
                return associationModel.AssociationInfo.JournalInfos;
            }
        }

        /// <summary>
        /// Factories for the base class: an empty journal collection and a blank journal.
        /// </summary>
        protected override  DocumentCollectionBase  CreateInfos()
        {
            return new JournalInfos();
        }

        protected override DocumentBase CreateChildInfo()
        {
            return new JournalInfo();
        }

        protected override  DocumentBase  AddChildInfoService(DocumentBase documentBase)
        {
            // The cast throws InvalidCastException if the document passed in is not a JournalInfo.
            JournalInfo newJournal = (JournalInfo)documentBase;
            DocumentBase resultDocumentBase = associationModel.EntityModel.ApplicationModel.CollaborationModel.
                    CollaborationService.JournalInfoServices.AddJournalInfo(
                            associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                            associationModel.EntityModel.EntityInfo.Name,
                            associationModel.AssociationInfo.Name,
                            newJournal);

            // Predefined methods are taken from the submitted journal, not from the server reply.
            // Each one is registered under resultDocumentBase.Name, the journal name in that
            // reply. Non-predefined methods get no separate call.
            foreach (IntegrationMethodInfo im in newJournal.IntegrationMethodInfos)
            {
                if (im.IsPredefined)
                {
                    AssociationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.IntegrationMethodInfoServices.AddPredefinedIntegrationMethod(AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                        AssociationModel.EntityModel.EntityInfo.Name,
                        AssociationModel.Name,
                       resultDocumentBase.Name,
                      Server.Definition.Services.ComponentType.Journal, im);
                }
            }
            // The caller receives the server's document rather than the one it passed in.
            return resultDocumentBase;
        }
        #endregion

        #region CallBack Methods
        #region AddNewJournal Timer
        /// <summary>
        /// Add a new journal with no parameters. The timer result with be in the form of an AssociationJournalModel 
        /// </summary>
        /// <param name="displayName">The DisplayName propertie of the journal</param>
        /// <param name="description">The Description propertie of the journal</param>
        /// <param name="journalAssemblyInfo">The AssemblyInfo object with all data about the journal</param>
        /// <returns>it returns a AssociationJournalModel object</returns>
        public AssociationJournalModel AddNewJournal(string displayName, string description, LANSANIA.Server.Definition.Models.AssemblySource.Proxies.AssemblyComponentProxy journalAssemblyInfo)
        {
            AssociationJournalModel resultAssociationJournalModel = null;
            JournalInfo newJournalInfo;

            //Create journal name
            string name = CommonHelpers.FilterIdentifier(displayName);
            // The display name is filtered into an identifier, then passed with the existing
            // journals and the string "Journal" to CreateCaption. CreateCaption's result becomes
            // the journal's Name.
            name = CommonHelpers.CreateCaption(AssociationJournalInfos, "Journal", name);

            newJournalInfo = new JournalInfo();
            newJournalInfo.Name = name;
            newJournalInfo.DisplayName = displayName;
            newJournalInfo.Description = description;
            // Configuration starts empty. The component, its parent and its assembly come from the
            // chosen assembly component proxy.
            newJournalInfo.Configuration = "";
            newJournalInfo.ComponentName = journalAssemblyInfo.Name;
            newJournalInfo.ComponentParent = journalAssemblyInfo.ComponentParent;
            newJournalInfo.AssemblyName = journalAssemblyInfo.AssemblyName;

            // The server's reply replaces the local object, so the integration methods enumerated
            // below are the ones returned for the new journal.
            newJournalInfo = associationModel.EntityModel.ApplicationModel.CollaborationModel.CollaborationService.JournalInfoServices.AddJournalInfo(
                   associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                   associationModel.EntityModel.EntityInfo.Name,
                   associationModel.AssociationInfo.Name,
                   newJournalInfo);

            // One model is built per integration method, but each replaces the previous one. With
            // methods A and B the returned model carries B; with no methods, the next branch
            // builds a model whose method is null.
            foreach (IntegrationMethodInfo im in newJournalInfo.IntegrationMethodInfos)
            {
                resultAssociationJournalModel = new AssociationJournalModel(LogManager, associationModel.EntityModel.CollaborationModel, this, newJournalInfo, im);
            }

            if (newJournalInfo.IntegrationMethodInfos.Count == 0)
            {
                resultAssociationJournalModel = new AssociationJournalModel(LogManager, associationModel.EntityModel.CollaborationModel, this, newJournalInfo, null);
            }

            // The server's JournalInfo is inserted into the association's collection in
            // DisplayName order, after the model has been built.
            associationModel.AssociationInfo.JournalInfos.AddSorted(newJournalInfo, "DisplayName");
            return resultAssociationJournalModel;
        }

        #endregion

        #region AddNewPredefinedMethod Timer
        /// <summary>
        /// Add a new predefined method. The timer result will not be null, because this operation is only available for journals with a least an Write operation
        /// </summary>
        /// <param name="displayName">The DisplayName propertie of the predefined method</param>
        /// <param name="description">The Description propertie of the predefined method</param>
        /// <param name="operationSemantics">The OperationSemantics of the base method</param>
        /// <param name="journalInfo">The JournalInfo of the base method</param>
        /// <param name="integrationMethodInfo">The IntegrationMethodInfo of the base method</param>
        /// <param name="integrationMethodParam">The name of the parameterizable parameter</param>
        /// <returns>it returns AssociationJournalModel</returns>
        public AssociationJournalModel AddNewPredefinedMethod(string displayName, string description, LANSANIA.Adapter.Integration.OperationSemanticsFlag operationSemantics, JournalInfo journalInfo, IntegrationMethodInfo integrationMethodInfo, string integrationMethodParam)
        {
            AssociationJournalModel model = null;
            IIntegrationMethodInfoServices instance;
            IntegrationMethodInfo returnedIntegrationMethod;
            InvocationType paramInvocationType;
            string name;

            //Create integration method name
            name = CommonHelpers.FilterIdentifier(displayName);
            // The name is derived within the journal's existing integration methods, with
            // "PredefinedMethod" passed to CreateCaption.
            name = CommonHelpers.CreateCaption(journalInfo.IntegrationMethodInfos, "PredefinedMethod", name);

            instance = associationModel.EntityModel.CollaborationModel.CollaborationService.IntegrationMethodInfoServices;

            // Works on a clone, so the base method is left untouched. BaseDocumentName links the
            // new method to the method it derives from, and IsPredefined makes
            // CheckForPredefinedConstValues and AddChildInfoService treat it as predefined.
            IntegrationMethodInfo newIntegrationMethod = integrationMethodInfo.Clone();
            newIntegrationMethod.BaseDocumentName = integrationMethodInfo.Name;
            newIntegrationMethod.Name = name;
            newIntegrationMethod.DisplayName = displayName;
            newIntegrationMethod.Description = description;
            newIntegrationMethod.OperationSemantics = operationSemantics;
            newIntegrationMethod.IsPredefined = true;


            InvocationInfo newInvocationInfo = null;
            // Collects the parameters that stay on the new method: return values and every
            // parameter that remains parameterized.
            IntegrationParameterInfos newMethodIntParameters = new IntegrationParameterInfos();
            foreach (IntegrationParameterInfo intPI in newIntegrationMethod.IntegrationParameterInfos)
            {
                // Return values get no InvocationInfo and are always kept.
                if (intPI.IsRetval)
                {
                    newMethodIntParameters.Add(intPI);
                    continue;
                }

                newInvocationInfo = new InvocationInfo();
                newInvocationInfo.Name = intPI.Name;
                newInvocationInfo.DisplayName = intPI.DisplayName;
                newInvocationInfo.Name = intPI.Name;
                newInvocationInfo.CustomPosition = intPI.Position;
                newInvocationInfo.ConstValueActive = false;

                // A type name that cannot be resolved gives null and is simply treated as not a
                // journal token.
                Type parametertype = Type.GetType(intPI.TypeAssemblyQualifiedName);
                // A parameter whose type has the simple name IJournalToken, or implements an
                // interface of that name, is flagged ConstValueActive. Only Name is compared, so
                // the namespace does not matter.
                if (parametertype != null && parametertype.Name == "IJournalToken")
                {
                    newInvocationInfo.ConstValueActive = true;
                }
                else if (parametertype != null)
                {
                    foreach (Type interf in parametertype.GetInterfaces())
                    {
                        if (interf.Name == "IJournalToken")
                        {
                            newInvocationInfo.ConstValueActive = true;
                            break;
                        }
                    }
                }

                //Const
                if (integrationMethodParam != intPI.Name && !newInvocationInfo.ConstValueActive)
                {
                    // A parameter becomes Const only when it is neither the one named by
                    // integrationMethodParam nor a journal token.
                    paramInvocationType = InvocationType.Const;
                }
                else
                {
                    paramInvocationType = InvocationType.Parameterized;
                    // Parameterized parameters stay in the new parameter list, so Const ones drop
                    // out when the list is swapped in below. For example, with parameters a, b and
                    // t (a token) and integrationMethodParam "a", a and t stay parameterized and b
                    // becomes Const.
                    newMethodIntParameters.Add(intPI);
                }

                newInvocationInfo.InvocationType = paramInvocationType;
                newIntegrationMethod.InvocationInfos.Add(newInvocationInfo);
            }

            //Remove parameters from original method definition
            newIntegrationMethod.IntegrationParameterInfos = newMethodIntParameters;


            // Sent under the journal's name. The server's returned method, not the local clone, is
            // what the new model wraps.
            returnedIntegrationMethod = instance.AddPredefinedIntegrationMethod(
                associationModel.EntityModel.ApplicationModel.ApplicationInfo.Name,
                associationModel.EntityModel.EntityInfo.Name,
                associationModel.AssociationInfo.Name,
                journalInfo.Name,
                Server.Definition.Services.ComponentType.Journal,
               newIntegrationMethod);

            // The journalInfo argument becomes the model's document as it is.
            model = new AssociationJournalModel(LogManager, associationModel.EntityModel.CollaborationModel, this, journalInfo, returnedIntegrationMethod);
            return model;
        }
        #endregion
        #endregion

        public override void Export(string exportZipFileName)
        {
            // Exports every journal of the association through ExportJournals, addressed by
            // application, entity and association names.
            Export(new Providers.MultiExportOperationParameters(Service.ExportJournals, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, exportZipFileName));
        }

        public override void Import(string importZipFileName, System.Collections.Specialized.NameValueCollection topLevelRenames)
        {
            // topLevelRenames is passed unchanged to ImportJournals, together with the association
            // path.
            Import(new Providers.ImportOperationParameters(Service.ImportJournals, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, importZipFileName, topLevelRenames));
        }

        public override bool ValidateImportFile(string importFileName, out string[] topLevelDisplayNames)
        {
            Providers.ValidateImportFileOperationParameters parameters = new Providers.ValidateImportFileOperationParameters(Service.ValidateImportFile, AssociationModel.EntityModel.ApplicationModel.ApplicationInfo.Name, AssociationModel.EntityModel.EntityInfo.Name, AssociationModel.AssociationInfo.Name, importFileName);
            // After validation runs through the base helper, the display names and the result are
            // read back from the same parameters object. ReturnValue is unboxed to bool, which
            // throws if it is null or not a bool.
            ValidateImportFile(parameters);
            topLevelDisplayNames = parameters.TopLevelDisplayNames;
            return (bool) parameters.ReturnValue;
        }
    }
}
