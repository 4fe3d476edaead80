/*
 * Manages component info documents in a collaboration's configuration model: adding, updating,
 * renaming, deleting, reloading, importing and exporting them, and turning each document into a
 * live component instance. Adding, updating and renaming first validate names and display names,
 * then reload the info and save through the shared core collaboration server. A reload unloads any
 * old instance, builds a new one by reflection from the document's assembly and type name, runs
 * its configurator and refreshes its integration methods. A document's instance is built around
 * its owning document's live instance, so owners must be loaded before their children.
 */
#region Using directives

using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;
using System.Reflection;
using System.Runtime.Remoting;
using LANSANIA.Adapter.Integration;
using LANSANIA.Adapter.Integration.Generic;
using LANSANIA.Adapter.Integration.Runtime;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Library.Naming;
using LANSANIA.Server.Core;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Models.AssemblySource.Proxies;
using LANSANIA.Server.Definition.Models.Base;
using LANSANIA.Server.Definition.Services;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;
using LANSANIA.Server.Helpers;
using LANSANIA.Server.Resources;
using LANSANIA.Server.Toolkit;

#endregion

namespace LANSANIA.Server.Services.Common
{
    /// <summary>
    /// Base class for services that support the infos of a collaboration.
    /// </summary>
    public abstract class InfoServicesBase : ServicesBase, INotificationServices, IInfoService
    {
        /// <summary>
        /// Upper bound on display name length, checked by IsDisplayNameValid and also passed into
        /// the sub-component error text; a display name of 80 characters passes and one of 81
        /// fails.
        /// </summary>
        private const int maxDisplayNameLength = 80;

        private const string integrationMethodComponentName = "IntegrationMethod";
        private const string integrationParameterComponentName = "IntegrationParameter";

        /// <summary>
        /// Core collaboration server.
        /// </summary>
        protected CoreCollaborationServer coreCollaborationServer;

        /// <summary>
        /// Checks if an info exists for the given parameters.
        /// </summary>
        /// <param name="parameters">Parameters identifying the info.</param>
        /// <returns>true, if the info exists, otherwise false.</returns>
        internal abstract bool Contains(params string[] parameters);

        /// <summary>
        /// Initializes a new instance of the InfoServicesBase class.
        /// </summary>
        /// <param name="coreCollaborationServer">Core collaboration server.</param>
        public InfoServicesBase(CoreCollaborationServer coreCollaborationServer)
        {
            // Store the core services object
            this.coreCollaborationServer = coreCollaborationServer;
        }

        /// <summary>
        /// Gets the core context of the collaboration server.
        /// </summary>
        internal CoreContext CoreContext
        {
            // Read through the server on every access, not cached here; it supplies configuration
            // encryption and decryption and the root folders used by GetAssembly.
            get { return coreCollaborationServer.CoreContext; }
        }

        /// <summary>
        /// Adds a new info to the configuration model.
        /// </summary>
        /// <param name="documentCollectionBase">Document collection the info shall be added to.</param>
        /// <param name="name">Name of the new info.</param>
        /// <param name="assemblyComponentProxy">Component proxy the info is created from.</param>
        /// <returns>New document.</returns>
        internal virtual DocumentBase AddInfo(
            DocumentCollectionBase documentCollectionBase,
            string name,
            AssemblyComponentProxy assemblyComponentProxy)
        {
            // Builds a draft document from the component proxy and hands it to the other AddInfo
            // overload, which validates it and creates the document actually stored. DisplayName
            // is left unset here, so that overload derives one from the proxy's display name.
            AssemblyProxy foundAssemblyProxy = assemblyComponentProxy.AssemblyProxy;
            // Create a new document instance
            DocumentBase newDocumentBase = documentCollectionBase.CreateElementInstance();
            // The caller's name becomes the identifier that ValidateNewInfo checks for validity
            // and uniqueness; description and component identity come from the proxy.
            newDocumentBase.Name = name;
            newDocumentBase.Description = assemblyComponentProxy.Description;
            newDocumentBase.ComponentName = assemblyComponentProxy.Name;
            newDocumentBase.ComponentParent = assemblyComponentProxy.ComponentParent;
            // Assembly name and type let GetAssemblyProxy find the same assembly again in the next
            // step.
            newDocumentBase.AssemblyName = foundAssemblyProxy.Name;
            newDocumentBase.AssemblyType = foundAssemblyProxy.AssemblyType;
            // AssemblyPath is a property only some document types define, so it is written only
            // when the type has it.
            if (newDocumentBase.HasProperty("AssemblyPath"))
            {
                newDocumentBase["AssemblyPath"] = foundAssemblyProxy.RelativePath;
            }

            // Add new infos
            return AddInfo(documentCollectionBase, newDocumentBase);
        }

        /// <summary>
        /// Sets a new info into the configuration model.
        /// </summary>
        /// <param name="documentCollectionBase">Document collection the info shall be added to.</param>
        /// <param name="newDocumentBase">New document.</param>
        /// <returns>Added document.</returns>
        public virtual DocumentBase AddInfo(DocumentCollectionBase documentCollectionBase, DocumentBase newDocumentBase)
        {
            // Validate the new info
            ValidateNewInfo(documentCollectionBase, newDocumentBase);

            // Validation runs first, on the caller's document, so an invalid or duplicate Name
            // throws before anything is created or saved. The collection's element component type
            // selects which kind of component the proxy lookup searches for.
            ComponentType parentDocumentComponentType = documentCollectionBase.GetElementComponentType();

            // The collection is passed separately because the new document is not in it yet; for
            // application assemblies the owning ApplicationInfo is found from the collection, not
            // from the document.
            AssemblyProxy assemblyProxy = GetAssemblyProxy(documentCollectionBase, newDocumentBase);

            AssemblyComponentProxy assemblyComponentProxy = null;
            // A null proxy means the assembly was not found, which GetAssemblyProxy has already
            // logged; the info is still added, with its component fields copied from the caller
            // instead of from the proxy.
            if (assemblyProxy != null)
            {
                // Looks up the component inside the assembly by the collection's component type,
                // the component name and its parent path.
                assemblyComponentProxy = assemblyProxy.GetAssemblyComponentProxy(parentDocumentComponentType,
                                                                                 newDocumentBase.ComponentName,
                                                                                 newDocumentBase.ComponentParent);

                // An empty display name counts as unset; ComponentServices is given the collection
                // and the proxy's display name and returns the display name to store.
                if (newDocumentBase.DisplayName == null || newDocumentBase.DisplayName.Length < 1)
                {
                    // Set the current display name if none has been set
                    newDocumentBase.DisplayName =
                        ComponentServices.GetUniqueComponentDisplayName(
                            documentCollectionBase,
                            assemblyComponentProxy.DisplayName);
                }

                // Only null triggers the fallback; an empty description supplied by the caller is
                // kept.
                if (newDocumentBase.Description == null)
                {
                    // Set the description if none has been set
                    newDocumentBase.Description = assemblyComponentProxy.Description;
                }
            }
            else
            {
                // Without a proxy the document's Name is the base passed to ComponentServices for
                // the display name.
                if (newDocumentBase.DisplayName == null || newDocumentBase.DisplayName.Length < 1)
                {
                    // Set the current display name if none has been set
                    newDocumentBase.DisplayName =
                        ComponentServices.GetUniqueComponentDisplayName(
                            documentCollectionBase,
                            newDocumentBase.Name);
                }
            }

            // Create a new document instance
            DocumentBase infoDocumentBase = documentCollectionBase.CreateElementInstance();

            // The stored document is a fresh element, not the caller's object: MergeNewInfo copies
            // name, display name, description, category, the dynamic flag and the configuration,
            // which it encrypts, so the caller's document is expected to carry plaintext
            // configuration.
            MergeNewInfo(infoDocumentBase, newDocumentBase);

            // Set the component type infos
            if (assemblyProxy != null)
            {
                // Component identity is taken from the proxy, overriding what the caller supplied,
                // and TypeFullName is set only on this path; GetReference later combines it with
                // the assembly's full name to create the instance.
                infoDocumentBase.ComponentName = assemblyComponentProxy.Name;
                infoDocumentBase.ComponentParent = assemblyComponentProxy.ComponentParent;
                infoDocumentBase.AssemblyName = assemblyProxy.Name;
                infoDocumentBase.AssemblyType = assemblyProxy.AssemblyType;
                infoDocumentBase.TypeFullName = assemblyComponentProxy.TypeFullName;
                
                if (infoDocumentBase.HasProperty("AssemblyPath"))
                {
                    infoDocumentBase["AssemblyPath"] = assemblyProxy.RelativePath;
                }
            }
            else
            {
                // On this path TypeFullName and ComponentParent are not set on the stored
                // document.
                infoDocumentBase.ComponentName = newDocumentBase.ComponentName;
                infoDocumentBase.AssemblyType = newDocumentBase.AssemblyType;
                infoDocumentBase.AssemblyName = newDocumentBase.AssemblyName;
            }

            // A new info starts as needing configuration and not configured; the reload below
            // replaces both with the configurator's answer if an instance can be created.
            infoDocumentBase.HasConfiguration = true;
            infoDocumentBase.IsConfigured = false;

            // No live instance exists yet; Reference stays null until the reload creates one.
            infoDocumentBase.HasReference = true;
            infoDocumentBase.Reference = null;
            infoDocumentBase.IsReferencing = false;

            // Both timestamps get the same instant; DateModified is later compared in
            // ValidateUpdateInfo to detect stale updates.
            infoDocumentBase.DateCreated = DateTime.UtcNow;
            infoDocumentBase.DateModified = infoDocumentBase.DateCreated;

            // Add the info
            documentCollectionBase.AddSorted(infoDocumentBase, "DisplayName");

            // Integration method infos are added for the stored document; when no proxy was found,
            // a null proxy is passed along.
            GetIntegrationMethodInfoServices().AddIntegrationMethodInfos(infoDocumentBase, assemblyComponentProxy);

            // Save the configuration
            coreCollaborationServer.Save();

            // Reload the infos
            infoDocumentBase = ReloadInfo(infoDocumentBase, true);

            // The save before the reload persists the document before any instance exists; the
            // reload with firstCreation true then creates the instance, calls OnCreateComponent
            // and saves again, and its result is what the caller gets.
            return infoDocumentBase;
        }

        /// <summary>
        /// Updates the info within the configuration model.
        /// </summary>
        /// <param name="documentBase">Document in the configuration model.</param>
        /// <param name="updatedDocumentBase">Updated information.</param>
        /// <returns>Updated document.</returns>
        public virtual DocumentBase UpdateInfo(DocumentBase documentBase, DocumentBase updatedDocumentBase)
        {
            // Validate the new info
            ValidateUpdateInfo(documentBase, updatedDocumentBase);

            // ValidateUpdateInfo has already checked DateModified and the display name. The live
            // instance is unloaded before the merge so no component keeps running on the old
            // settings; the reload would unload it too, but only after the merge.
            if (documentBase.IsReferencing)
                UnloadInfo(documentBase);

            // Remove changes from the document
            if (documentBase.Changes == null)
                documentBase.Changes = new NameValueCollection();
            else
                documentBase.Changes.Clear();

            // Update information
            MergeUpdateInfo(documentBase, updatedDocumentBase);

            // Reload the infos
            documentBase = ReloadInfo(documentBase);

            // Remove changes from the document
            documentBase.Changes.Clear();
            // Changes holds the old value of each merged field while ReloadInfo runs and is
            // emptied after ReloadInfo's save, so each update starts and ends with an empty change
            // list and HasChanged false.
            documentBase.HasChanged = false;

            return documentBase;
        }

        /// <summary>
        /// Reload the info.
        /// </summary>
        /// <param name="documentBase">Document in the configuration model.</param>
        /// <returns>Reloaded document.</returns>
        public virtual DocumentBase ReloadInfo(DocumentBase documentBase)
        {
            // Public reload of an existing info: firstCreation is false, so OnCreateComponent is
            // not called.
            return ReloadInfo(documentBase, false);
        }

        /// <summary>
        /// Reloads and then saves the whole configuration; AddInfo passes firstCreation true. The
        /// save happens even when the reload left the document unconfigured.
        /// </summary>
        internal virtual DocumentBase ReloadInfo(DocumentBase documentBase, bool firstCreation)
        {
            documentBase = ReloadInfoWithoutSave(documentBase, firstCreation);

            // Save the configuration
            coreCollaborationServer.Save();

            return documentBase;
        }

        /// <summary>
        /// Reloads an info without persisting.
        /// </summary>
        /// <param name="documentBase">Document in the configuration model.</param>
        /// <returns>Reloaded document.</returns>
        internal virtual DocumentBase ReloadInfoWithoutSave(DocumentBase documentBase)
        {
            // Used by bulk reloads, such as ReloadInfosWithoutSave, that save at most once at the
            // end.
            return ReloadInfoWithoutSave(documentBase, false);
        }
        
        /// <summary>
        /// Rebuilds the live component for a document in stages: unload, create by reflection,
        /// configure, reload integration methods, merge sub components. A failing stage is logged
        /// and ends the method with IsConfigured false, without throwing, so callers looping over a
        /// collection carry on. Each return path stamps DateModified with the current UTC time.
        /// </summary>
        internal virtual DocumentBase ReloadInfoWithoutSave(DocumentBase documentBase, bool firstCreation)
        {
            // Unload the info if it is referencing
            if (documentBase.IsReferencing)
                UnloadInfo(documentBase);

            // Define the component service
            documentBase.Service = this;

            // Load component
            LANSANIA.Adapter.Integration.Runtime.ComponentBase component;
            // Both are assigned inside the try; the code after the catch runs only when both were
            // set.
            ComponentConfigurator configurator;
            try
            {
                // Get the assembly reference
                component = GetReference(documentBase);

                // GetReference returns null without throwing when the assembly or type cannot be
                // found, for transformation infos, and when the owning document is not loaded and
                // configured.
                if (component == null)
                {
                    documentBase.Reference = null;
                    documentBase.IsReferencing = false;

                    // ths is an error possibly someof the assemblies are locked
                    // the configuration should be flaged as NotConfigured ( false)
                    documentBase.IsConfigured = false;
                    documentBase.DateModified = DateTime.UtcNow;

                    return documentBase;
                }
                // The document's context is handed to the instance before the creation hook and
                // the configurator run.
                component.Context = documentBase.Context;

                // AddInfo passes true; the public reload paths pass false, so the creation hook
                // does not run on ordinary reloads.
                if (firstCreation)
                {
                    component.OnCreateComponent();
                }

                // Stored configuration is encrypted; the configurator is given the decrypted text
                // with the instance, and its answer sets HasConfiguration and IsConfigured below.
                configurator = new ComponentConfigurator(component, CoreContext.DecryptConfiguration(documentBase.Configuration), true);
            }
            catch (Exception exception)
            {
                // Any exception from type parsing, assembly lookup, reflection, the creation hook
                // or the configurator lands here; it is logged with the document's dotted name
                // path and the document is left without a reference.
                AppendLogEntry(
                    exception,
                    "Could not create instance.",
                    ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));

                documentBase.Reference = null;
                documentBase.IsReferencing = false;

                // ths is an error possibly someof the assemblies are locked
                // the configuration should be flaged as NotConfigured ( false)
                documentBase.IsConfigured = false;
                documentBase.DateModified = DateTime.UtcNow;

                return documentBase;
            }

            // Set new reference
            documentBase.Reference = component;
            documentBase.IsReferencing = true;
            // Each instance stored as a reference is registered with the lifetime sponsor;
            // UnloadInfo unregisters it before disposing.
            LifeTimeSponsorFactory.GetInstance().Register(component);

            // Set configuration infos
            documentBase.HasConfiguration = configurator.HasConfiguration;
            // The configurator decides whether the instance is configured; the configuration it
            // reports is encrypted again and replaces the stored text.
            documentBase.IsConfigured = configurator.IsConfigured;
            documentBase.Configuration = CoreContext.EncryptConfiguration(configurator.Configuration);

            // Reload integration methods
            try
            {
                // Only document types with an IntegrationMethodInfos property get them reloaded;
                // the integration service reloads without saving, leaving the save to the caller.
                if (documentBase.HasProperty("IntegrationMethodInfos"))
                {
                    documentBase["IntegrationMethodInfos"] = GetIntegrationMethodInfoServices().ReloadInfosWithoutSave(documentBase);
                }
            }
            catch (Exception exception)
            {
                AppendLogEntry(
                    LogLevel.Warning,
                    "Could not reload the integration methods.",
                    exception,
                    ((ConfigurationModelPropertyBase) documentBase).GetPath(".", "Name"));

                // The instance stays referenced here; only IsConfigured is cleared, so it remains
                // loaded but counts as unconfigured.
                documentBase.IsConfigured = false;
                documentBase.DateModified = DateTime.UtcNow;

                return documentBase;
            }

            try
            {
                // Sub components are requested only from a configured instance that implements
                // IDefineSubComponents. In this class MergeDynamicSubComponents throws for any
                // non-empty array, so such a component ends up unconfigured unless a derived
                // service overrides that method.
                if (documentBase.IsConfigured && component is IDefineSubComponents)
                {
                    // Add sub components if there are any
                    SubComponentInfo[] subComponents = ((IDefineSubComponents)component).GetSubComponents();
                    MergeDynamicSubComponents(documentBase, subComponents);
                }
            }
            catch (Exception exception)
            {
                AppendLogEntry(
                    LogLevel.Warning,
                    "Could not add sub components.",
                    exception,
                    ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));

                // As with the integration-method failure, the instance stays referenced but is
                // marked unconfigured.
                documentBase.IsConfigured = false;
                documentBase.DateModified = DateTime.UtcNow;

                return documentBase;
            }

            documentBase.DateModified = DateTime.UtcNow;
            return documentBase;
        }

        /// <summary>
        /// Reloads a collection of elements without persisting.
        /// </summary>
        /// <param name="documentCollectionBase">Element collection in the configuration model.</param>
        /// <returns>Reloaded element collection.</returns>
        internal virtual DocumentCollectionBase ReloadInfosWithoutSave(DocumentCollectionBase documentCollectionBase)
        {
            // Define the component service
            documentCollectionBase.Service = this;
            // Sets the collection's service, then reloads each document without saving; a failure
            // to create one document's instance is logged inside that reload and does not end the
            // loop.
            foreach (DocumentBase documentBase in documentCollectionBase)
                ReloadInfoWithoutSave(documentBase);
            return documentCollectionBase;
        }

        /// <summary>
        /// Reloads a collection of elements.
        /// </summary>
        /// <param name="documentCollectionBase">Element collection in the configuration model.</param>
        /// <returns>Reloaded element collection.</returns>
        public virtual DocumentCollectionBase ReloadInfos(DocumentCollectionBase documentCollectionBase)
        {
            // Saves once after all documents have been reloaded rather than once per document.
            documentCollectionBase = ReloadInfosWithoutSave(documentCollectionBase);
            
            // Save the configuration
            coreCollaborationServer.Save();

            return documentCollectionBase;
        }

        /// <summary>
        /// Renames an info in the configuration model.
        /// </summary>
        /// <param name="documentBase">Document to rename.</param>
        /// <param name="newName">New name.</param>
        /// <returns>The info document with the new name.</returns>
        public virtual DocumentBase RenameInfo(DocumentBase documentBase, string newName)
        {
            // The parent collection is where the new name must be unique; the cast throws for a
            // non-null parent of any other type.
            DocumentCollectionBase documentCollectionBase = (DocumentCollectionBase)documentBase.GetParent();

            // Validate the new name
            if (!IsNameValid(newName))
                throw new NamingConflictException(
                    newName,
                    NamingConflictType.NotValid,
                    NameType.Name,
                    "The name '" + newName + "' is not valid.");

            // Check if another component with the same name exists
            if (documentCollectionBase.FindDocumentWithName(newName) != null)
                throw new NamingConflictException(
                    newName,
                    NamingConflictType.AlreadyExists,
                    NameType.Name,
                    "A " + documentBase.GetTypeName() + " with the name '" + newName + "' already exists.");

            // Unloading happens only after both checks pass, so a rejected name leaves the running
            // instance untouched.
            if (documentBase.IsReferencing)
                UnloadInfo(documentBase);

            // Remove changes from the document
            if (documentBase.Changes == null)
                documentBase.Changes = new NameValueCollection();
            else
                documentBase.Changes.Clear();

            // The old name is recorded in Changes under "Name" while the reload runs; with an
            // unchanged name nothing is recorded, but the info is still unloaded, reloaded and
            // saved.
            if (documentBase.Name != newName)
            {
                documentBase.HasChanged = true;
                documentBase.Changes.Add("Name", documentBase.Name);

                // Rename the element
                documentBase.Name = newName;
            }

            // Reload the infos
            documentBase = ReloadInfo(documentBase);

            // Remove changes from the document
            documentBase.Changes.Clear();
            // Changes and HasChanged are reset after ReloadInfo has saved, as in UpdateInfo.
            documentBase.HasChanged = false;

            return documentBase;
        }

        /// <summary>
        /// Deletes an info from the configuration model.
        /// </summary>
        /// <param name="documentBase">Document to delete.</param>
        /// <returns>Deleted document.</returns>
        public virtual DocumentCollectionBase DeleteInfo(DocumentBase documentBase)
        {
            // Removes an info: a live instance first gets OnRemoveComponent, then is unloaded and
            // disposed, and only then is the document removed from its parent collection and the
            // configuration saved. If OnRemoveComponent throws, nothing is unloaded or removed.
            ComponentBase dynamicComponent;

            if (documentBase.IsReferencing)
            {
                // Notify the component that it is being removed ...
                dynamicComponent = (documentBase.Reference) as ComponentBase;
                // A reference that is not a ComponentBase gets no removal hook, but UnloadInfo
                // still clears the document.
                if (dynamicComponent != null)
                {
                    dynamicComponent.OnRemoveComponent();
                }

                // ... and Unload the documentBase
                UnloadInfo(documentBase);
            }

            // Remove the info
            DocumentCollectionBase documentCollectionBase = (DocumentCollectionBase)documentBase.GetParent();
            // The collection returned is the document's former parent, after the removal and
            // before the save.
            documentCollectionBase.Remove(documentBase);

            // Save the configuration
            coreCollaborationServer.Save();

            return documentCollectionBase;
        }

        /// <summary>
        /// Deletes a collection of infos from the configuration model.
        /// </summary>
        /// <param name="documentCollectionBase">Element collection to delete.</param>
        /// <returns>Updated element collection.</returns>
        public virtual DocumentCollectionBase DeleteInfos(DocumentCollectionBase documentCollectionBase)
        {
            // Define the component service
            documentCollectionBase.Service = this;
            // Always deletes index 0 because each DeleteInfo removes that document from this
            // collection, so a foreach would be iterating a collection that changes under it. Each
            // deletion saves on its own, so deleting n infos saves n times.
            while (documentCollectionBase.Count > 0)
                DeleteInfo(documentCollectionBase[0]);
            return documentCollectionBase;
        }

        /// <summary>
        /// Unloads the info from a component.
        /// </summary>
        /// <param name="documentBase">Document in the configuration model.</param>
        /// <returns>Updated document.</returns>
        public virtual DocumentBase UnloadInfo(DocumentBase documentBase)
        {
            // Can be called on a document with no instance: disposal is skipped, but the flags
            // below are still reset.
            if (documentBase.IsReferencing)
            {
                // Dispose the component
                ComponentBase component = documentBase.Reference as ComponentBase;
                // Unregistering comes before Dispose, so the instance leaves the sponsor even if
                // Dispose throws.
                if(component != null)
                {
                    LifeTimeSponsorFactory.GetInstance().Unregister(component);
                    
                    try
                    {
                        component.Dispose();
                    }
                    catch (Exception e)
                    {
                        // A failing Dispose is logged and not rethrown, so the document is still
                        // detached from the instance.
                        AppendLogEntry(e, "Error disposing component", ((ConfigurationModelPropertyBase) documentBase).GetPath(".", "Name"));
                    }
                }
            }

            // Drop the reference
            documentBase.Reference = null;
            // Each call clears IsConfigured and stamps DateModified, even for a document that had
            // no instance, so a copy of the document taken before the call no longer passes the
            // DateModified check in ValidateUpdateInfo.
            documentBase.IsReferencing = false;
            documentBase.IsConfigured = false;
            documentBase.DateModified = DateTime.UtcNow;
            return documentBase;
        }

        /// <summary>
        /// Unloads a list of referenced infos and dispose their component instances.
        /// </summary>
        /// <param name="documentCollectionBase">Element collection in the configuration model.</param>
        /// <returns>Updated element collection.</returns>
        public virtual DocumentCollectionBase UnloadInfos(DocumentCollectionBase documentCollectionBase)
        {
            // Define the component service
            documentCollectionBase.Service = this;
            // A foreach is fine here, unlike in DeleteInfos, because UnloadInfo changes documents
            // but does not remove them from the collection.
            foreach (DocumentBase documentBase in documentCollectionBase)
                UnloadInfo(documentBase);
            return documentCollectionBase;
        }

        /// <summary>
        /// Gets the assembly component proxy.
        /// </summary>
        /// <param name="documentBase">Document in the configuration model.</param>
        /// <returns>Assembly component proxy.</returns>
        public virtual AssemblyComponentProxy GetAssemblyComponentProxy(DocumentBase documentBase)
        {
            // Returns null when the assembly cannot be resolved; otherwise finds the component by
            // the parent collection's element component type, the component name and the parent
            // path.
            DocumentCollectionBase documentCollectionBase = documentBase.GetParent() as DocumentCollectionBase;
            AssemblyProxy assemblyProxy = GetAssemblyProxy(documentCollectionBase, documentBase);
            if (assemblyProxy == null)
            {
                return null;
            }

            AssemblyComponentProxy assemblyComponentProxy;
            ComponentType parentDocumentComponentType = documentCollectionBase.GetElementComponentType();
            assemblyComponentProxy = assemblyProxy.GetAssemblyComponentProxy(parentDocumentComponentType,
                                                                             documentBase.ComponentName,
                                                                             documentBase.ComponentParent);
            return assemblyComponentProxy;
        }

        /// <summary>
        /// Returns the info at the given path.
        /// </summary>
        /// <param name="path">Path to the info.</param>
        /// <returns>Component within the configuration model.</returns>
        internal virtual ConfigurationModelBase GetInfo(string path)
        {
            // Walks a slash-separated path from the collaboration root: on a document a segment is
            // read as a property, on a collection it is looked up as a document name. For "A/B"
            // the root's property A is read and, if it is a collection, its document named B is
            // the result. On any other kind of object, including null, a segment leaves the
            // current value unchanged.
            string[] names = path.Split('/');
            object current = coreCollaborationServer.CollaborationInfo;
            try
            {
                foreach (string name in names)
                {
                    if (current is DocumentBase)
                        current = ((DocumentBase)current)[name];
                    else if (current is DocumentCollectionBase)
                        current = ((DocumentCollectionBase)current).FindDocumentWithName(name);
                }
            }
            catch
            {
                // The path is invalid
                throw new ArgumentException("Component could not be found at '" + path + "'.", "path");
            }
            // Any exception during the walk and a null at the end both give the same
            // ArgumentException; a final value that is not a ConfigurationModelBase comes back as
            // null.
            if (current == null)
                throw new ArgumentException("Component could not be found at '" + path + "'.", "path");

            return current as ConfigurationModelBase;
        }

        /// <summary>
        /// Checks if an info exists at the given path.
        /// </summary>
        /// <param name="path">Path to the info.</param>
        /// <returns>true, if the info exists, otherwise false.</returns>
        internal virtual bool Contains(string path)
        {
            // Same walk as GetInfo, but failures give false instead of an exception, and any
            // non-null final value counts, whatever its type.
            string[] names = path.Split('/');
            object current = coreCollaborationServer.CollaborationInfo;
            try
            {
                foreach (string name in names)
                {
                    if (current is DocumentBase)
                        current = ((DocumentBase)current)[name];
                    else if (current is DocumentCollectionBase)
                        current = ((DocumentCollectionBase)current).FindDocumentWithName(name);
                }
            }
            catch
            {
                // The path is invalid
                return false;
            }
            if (current == null)
                return false;

            return true;
        }

        /// <summary>
        /// Writes the collection as XML to the given file; ExportInfo below does the same for one
        /// document, and DoImport accepts either shape.
        /// </summary>
        internal virtual void ExportInfos(DocumentCollectionBase documentCollectionBase, string exportFileName)
        {
            documentCollectionBase.WriteXml(exportFileName);
        }

        internal virtual void ExportInfo(DocumentBase documentBase, string exportFileName)
        {
            documentBase.WriteXml(exportFileName);
        }

        /// <summary>
        /// Imports one document or a collection from an XML file into the collection.
        /// topLevelRenames maps an imported display name to a new one; a renamed document also gets
        /// a new Name from Identifier.CreateIdentifier against the target collection. Each imported
        /// document is validated like a new info and added, then the whole target collection is
        /// reloaded and saved.
        /// </summary>
        internal virtual void ImportInfos(DocumentCollectionBase documentCollectionBase, string importFileName, NameValueCollection topLevelRenames)
        {
            DocumentCollectionBase importedDocumentCollectionBase = null;
            DocumentBase importedDocumentBase = null;
            ArrayList importedNames = null;

            // Checked before parsing so a missing file gives FileNotFoundException rather than an
            // import error.
            if (! File.Exists(importFileName))
                throw new FileNotFoundException();

            // Validated the import
            ConfigurationModelBase importedConfigurationModelBase = DoImport(documentCollectionBase, importFileName);
            // DoImport returns either a single element or a collection of the target's concrete
            // type.
            if (importedConfigurationModelBase is DocumentBase)
            {
                importedDocumentBase = (DocumentBase)importedConfigurationModelBase;
                // Lookup is by the imported display name; Get returns null for a display name with
                // no entry, so unlisted documents keep their names.
                if (topLevelRenames != null && topLevelRenames.Get(importedDocumentBase.DisplayName) != null)
                {
                    importedDocumentBase.Name = Identifier.CreateIdentifier(documentCollectionBase,
                                                                            topLevelRenames[importedDocumentBase.DisplayName]);
                    importedDocumentBase.DisplayName = topLevelRenames[importedDocumentBase.DisplayName];
                }
                // The rename happens first so validation checks the new Name and DisplayName
                // against the target collection.
                ValidateNewInfo(documentCollectionBase, importedDocumentBase);
                documentCollectionBase.Add(importedDocumentBase);
                // Reloads every document in the target collection, not only the imported one, then
                // saves.
                ReloadInfos(documentCollectionBase);
            }
            else
            {
                importedDocumentCollectionBase = (DocumentCollectionBase)importedConfigurationModelBase;
                // importedNames records what has been added so far, so a failure can remove
                // exactly those documents.
                importedNames = new ArrayList();
                try
                {
                    foreach (DocumentBase documentBase in importedDocumentCollectionBase)
                    {
                        if (topLevelRenames != null && topLevelRenames.Get(documentBase.DisplayName) != null)
                        {
                            documentBase.Name = Identifier.CreateIdentifier(documentCollectionBase,
                                                                            topLevelRenames[documentBase.DisplayName]);
                            documentBase.DisplayName = topLevelRenames[documentBase.DisplayName];
                        }
                        ValidateNewInfo(documentCollectionBase,
                                        documentBase);
                        documentCollectionBase.Add(documentBase);
                        importedNames.Add(documentBase.Name);
                    }
                    // If, for example, the third document fails validation, the first two are
                    // already in the collection until the catch removes them by name.
                    ReloadInfos(documentCollectionBase);
                }
                catch
                {
                    DocumentBase documentBase = null;
                    // Removes each document this call added and rethrows the original exception;
                    // validation guaranteed those names were new, so documents that were there
                    // before are untouched.
                    foreach (string importedName in importedNames)
                    {
                        documentBase = documentCollectionBase.FindDocumentWithName(importedName);
                        if (documentBase != null)
                            documentCollectionBase.Remove(documentBase);
                    }
                    throw;
                }
            }
        }

        /// <summary>
        /// Parses the file as ImportInfos does and reports the top-level display names, so a caller
        /// can build topLevelRenames before importing. The out parameter gets an empty array first
        /// so it is assigned even when false is returned. A missing file still throws; any later
        /// failure gives false.
        /// </summary>
        internal virtual bool ValidateImportFile(DocumentCollectionBase documentCollectionBase, string importFileName, out string[] topLevelDisplayNames)
        {
            topLevelDisplayNames = new string[0];
            if (! File.Exists(importFileName))
                throw new FileNotFoundException();

            try
            {
                // Validated the import
                ConfigurationModelBase importedConfigurationModelBase = DoImport(documentCollectionBase, importFileName);
                if (importedConfigurationModelBase == null)
                    return false;
                if (importedConfigurationModelBase is DocumentBase)
                {
                    DocumentBase importedDocumentBase = (DocumentBase)importedConfigurationModelBase;
                    topLevelDisplayNames = new string[] { importedDocumentBase.DisplayName };
                }
                else
                {
                    DocumentCollectionBase importedDocumentCollectionBase = (DocumentCollectionBase)importedConfigurationModelBase;
                    ArrayList importedDisplayNames = new ArrayList();
                    foreach (DocumentBase importedDocumentBaseElement in importedDocumentCollectionBase)
                        importedDisplayNames.Add(importedDocumentBaseElement.DisplayName);
                    // ToArray with a type yields a string[]; an empty imported collection gives an
                    // empty array.
                    topLevelDisplayNames = (string[])importedDisplayNames.ToArray(typeof(string));
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Tries the file as a single element first. Only an ImportConfigurationModelException of
        /// type ElementParsingError moves on to the collection attempt; any other exception
        /// propagates to the caller.
        /// </summary>
        protected virtual ConfigurationModelBase DoImport(DocumentCollectionBase documentCollectionBase, string importFileName)
        {
            Type concreteDocumentCollectionBaseType = null;
            DocumentCollectionBase concreteDocumentCollectionBase = null;
            DocumentBase importedDocumentBase = null;
            try
            {
                importedDocumentBase = documentCollectionBase.CreateElementInstance();
                importedDocumentBase.ImportXml(importFileName);
                return importedDocumentBase;
            }
            catch (ImportConfigurationModelException exception)
            {
                if (exception.ImportExceptionType != ImportConfigurationModelException.ExceptionType.ElementParsingError)
                    throw;
            }

            // Try to import a document collection
            concreteDocumentCollectionBaseType = documentCollectionBase.GetType();
            // A new, empty collection of the target's exact runtime type is created through its
            // parameterless constructor, so the imported collection has the same type as the
            // target.
            concreteDocumentCollectionBase = concreteDocumentCollectionBaseType.Assembly.CreateInstance(concreteDocumentCollectionBaseType.FullName) as DocumentCollectionBase;
            // Errors from parsing the file as a collection are not caught here and reach the
            // caller.
            concreteDocumentCollectionBase.ImportXml(importFileName);
            return concreteDocumentCollectionBase;
        }

        /// <summary>
        /// Checks in a fixed order and throws a NamingConflictException at the first failure: Name
        /// valid, Name unused in the collection, display name no longer than maxDisplayNameLength,
        /// display name unused. A null or empty display name passes both display-name checks.
        /// </summary>
        internal virtual void ValidateNewInfo(DocumentCollectionBase documentCollectionBase, DocumentBase newDocumentBase)
        {
            // Validate the name
            if (!IsNameValid(newDocumentBase.Name))
                throw new NamingConflictException(
                    newDocumentBase.Name,
                    NamingConflictType.NotValid,
                    NameType.Name,
                    "The name '" + newDocumentBase.Name + "' is not valid.");

            if (documentCollectionBase.FindDocumentWithName(newDocumentBase.Name) != null)
                throw new NamingConflictException(
                    newDocumentBase.Name,
                    NamingConflictType.AlreadyExists,
                    NameType.Name,
                    "A " + newDocumentBase.GetTypeName() + " with the name '" + newDocumentBase.Name + "' already exists.");

            // Valid the display name
            if(!IsDisplayNameValid(newDocumentBase.DisplayName))
                throw new NamingConflictException(
                    newDocumentBase.DisplayName,
                    NamingConflictType.NotValid,
                    NameType.DisplayName,
                    "The display name '" + newDocumentBase.DisplayName + "' is to long.");

            // Empty display names skip the uniqueness lookup; AddInfo fills them in only after
            // this validation.
            if (newDocumentBase.DisplayName != null && newDocumentBase.DisplayName.Length > 0)
            {
                DocumentBase conflictingDocumentBase = documentCollectionBase.FindDocumentWithDisplayName(newDocumentBase.DisplayName);
                // A display-name match is ignored only when the found document has the same Name
                // as the new one.
                if (conflictingDocumentBase != null && conflictingDocumentBase.Name != newDocumentBase.Name)
                    throw new NamingConflictException(
                        newDocumentBase.DisplayName,
                        NamingConflictType.AlreadyExists,
                        NameType.DisplayName,
                        "A " + newDocumentBase.GetTypeName() + " with the display name '" + newDocumentBase.DisplayName + "' already exists.");
            }
        }

        /// <summary>
        /// The updated copy must carry exactly the stored document's DateModified. Reloads, unloads
        /// and failures all stamp DateModified with the current time, so a copy read before any of
        /// those is rejected as SourceModified.
        /// </summary>
        internal virtual void ValidateUpdateInfo(DocumentBase documentBase, DocumentBase updatedDocumentBase)
        {
            if (documentBase.DateModified != updatedDocumentBase.DateModified)
                throw new SynchronizationConflictException(
                    updatedDocumentBase.DisplayName,
                    SynchronizationConflictType.SourceModified,
                    "'" + documentBase.Name + "' was already modified.");

            // Valid the display name
            if(updatedDocumentBase.DisplayName == null || updatedDocumentBase.DisplayName.Length == 0)
                throw new NamingConflictException(
                    updatedDocumentBase.DisplayName,
                    NamingConflictType.NotValid,
                    NameType.DisplayName,
                    "The display name '" + updatedDocumentBase.DisplayName + "' is invalid.");
            // Unlike ValidateNewInfo, an update must supply a non-empty display name; its length
            // is then held to the same 80-character limit.
            if (!IsDisplayNameValid(updatedDocumentBase.DisplayName))
                throw new NamingConflictException(
                    updatedDocumentBase.DisplayName,
                    NamingConflictType.NotValid,
                    NameType.DisplayName,
                    "The display name '" + updatedDocumentBase.DisplayName + "' is to long.");

            if (updatedDocumentBase.DisplayName != null && updatedDocumentBase.DisplayName.Length > 0)
            {
                // The display name must be unused among the document's siblings, except by the
                // document itself, which is matched by Name.
                DocumentBase conflictingDocumentBase = (documentBase.GetParent() as DocumentCollectionBase).FindDocumentWithDisplayName(updatedDocumentBase.DisplayName);
                if (conflictingDocumentBase != null && conflictingDocumentBase.Name != documentBase.Name)
                    throw new NamingConflictException(
                        updatedDocumentBase.DisplayName,
                        NamingConflictType.AlreadyExists,
                        NameType.DisplayName,
                        "A " + documentBase.GetTypeName() + " with the display name '" + updatedDocumentBase.DisplayName + "' already exists.");
            }
        }

        /// <summary>
        /// Copies the user-editable fields into a freshly created element; component identity,
        /// flags and dates are set separately by AddInfo. The source configuration is encrypted on
        /// the way in.
        /// </summary>
        internal virtual void MergeNewInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
        {
            targetDocument.Name = sourceDocument.Name;
            targetDocument.DisplayName = sourceDocument.DisplayName;
            targetDocument.Configuration = CoreContext.EncryptConfiguration(sourceDocument.Configuration);
            targetDocument.Description = sourceDocument.Description;
            targetDocument.Category = sourceDocument.Category;
            targetDocument.IsDynamic = sourceDocument.IsDynamic;
        }

        /// <summary>
        /// Compares field by field and, for each field that differs, sets HasChanged, records the
        /// old value in Changes under the field name and copies the new one. Changes must already
        /// exist; UpdateInfo creates or clears it first. Configuration is compared as decrypted
        /// text, and its old value is recorded decrypted.
        /// </summary>
        internal virtual void MergeUpdateInfo(DocumentBase targetDocument, DocumentBase sourceDocument)
        {
            if (targetDocument.DisplayName != sourceDocument.DisplayName)
            {
                targetDocument.HasChanged = true;
                targetDocument.Changes.Add("DisplayName", targetDocument.DisplayName);
                targetDocument.DisplayName = sourceDocument.DisplayName;
            }

            if (targetDocument.Description != sourceDocument.Description)
            {
                targetDocument.HasChanged = true;
                targetDocument.Changes.Add("Description", targetDocument.Description);
                targetDocument.Description = sourceDocument.Description;
            }

            if (targetDocument.Category != sourceDocument.Category)
            {
                targetDocument.HasChanged = true;
                targetDocument.Changes.Add("Category", targetDocument.Category);
                targetDocument.Category = sourceDocument.Category;
            }

            if (CoreContext.DecryptConfiguration(targetDocument.Configuration) != CoreContext.DecryptConfiguration(sourceDocument.Configuration))
            {
                targetDocument.HasChanged = true;
                targetDocument.Changes.Add("Configuration", CoreContext.DecryptConfiguration(targetDocument.Configuration));
                targetDocument.Configuration = CoreContext.EncryptConfiguration(sourceDocument.Configuration);
            }
        }

        /// <summary>
        /// The AppendLogEntry overloads forward to the server's log manager; callers pass the
        /// document's dotted name path built by GetPath.
        /// </summary>
        internal virtual void AppendLogEntry(LogLevel logLevel, string message, string path)
        {
            coreCollaborationServer.LogManager.Append(logLevel, message, path);
        }

        internal virtual void AppendLogEntry(LogLevel logLevel, string message, string path, StringDictionary attributes)
        {
            coreCollaborationServer.LogManager.Append(logLevel, message, path, attributes);
        }

        /// <summary>
        /// This overload and the one with attributes take the message before the exception but pass
        /// the exception before the message to the log manager.
        /// </summary>
        internal virtual void AppendLogEntry(LogLevel logLevel, string message, Exception exception, string path)
        {
            coreCollaborationServer.LogManager.Append(logLevel, exception, message, path);
        }

        internal virtual void AppendLogEntry(LogLevel logLevel, string message, Exception exception, string path, StringDictionary attributes)
        {
            coreCollaborationServer.LogManager.Append(logLevel, exception, message, path, attributes);
        }

        /// <summary>
        /// This overload and the next pass no level, only the exception, message and path.
        /// </summary>
        internal virtual void AppendLogEntry(Exception exception, string message, string path)
        {
            coreCollaborationServer.LogManager.Append(exception, message, path);
        }

        internal virtual void AppendLogEntry(Exception exception, string message, string path, StringDictionary attributes)
        {
            coreCollaborationServer.LogManager.Append(exception, message, path, attributes);
        }

        /// <summary>
        /// Explicit interface implementation, reachable only through an INotificationServices
        /// reference; sending is left to the server and its result returned.
        /// </summary>
        bool INotificationServices.SendNotification(string to, string subject, string body, string path)
        {
            return coreCollaborationServer.SendNotification(to, subject, body, path);
        }

        /// <summary>
        /// Returns the live instance only when the document is referencing and holds a reference;
        /// the cast throws if that reference is of another type.
        /// </summary>
        internal virtual ComponentBase GetInstance(DocumentBase documentBase)
        {
            if (documentBase.IsReferencing && documentBase.Reference != null)
                return (ComponentBase)documentBase.Reference;
            return null;
        }

        /// <summary>
        /// Resolves the assembly proxy from the document's AssemblyType string, parsed
        /// case-insensitively, so an unknown or null value makes Enum.Parse throw. Framework and
        /// Collaboration assemblies are looked up with an empty path, Application assemblies with a
        /// path. Any other type, Transformation included, and any failed lookup log a warning and
        /// give null.
        /// </summary>
        internal virtual AssemblyProxy GetAssemblyProxy(DocumentCollectionBase documentCollectionBase, DocumentBase documentBase)
        {
            AssemblyType assemblyType = (AssemblyType)Enum.Parse(typeof(AssemblyType), documentBase.AssemblyType, true);
            switch (assemblyType)
            {
                case AssemblyType.Framework:
                case AssemblyType.Collaboration:
                    AssemblyProxy assemblyProxy = coreCollaborationServer.Assemblies.GetAssemblyProxy(
                        assemblyType, "", documentBase.AssemblyName);
                    if (assemblyProxy == null)
                    {
                        AppendLogEntry(LogLevel.Warning,
                            "Could not find assembly of type '" + assemblyType + "' with name '" + documentBase.AssemblyName +
                            "' (Path: ''). ",
                            ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));
                    }
                    return assemblyProxy;

                case AssemblyType.Application:
                    string assemblyPath;
                    // The document's own AssemblyPath property wins; without one the path comes
                    // from the ApplicationInfo above the collection, found from the collection
                    // because the document may not be in it yet.
                    if (documentBase.HasProperty("AssemblyPath"))
                    {
                        assemblyPath = (string)documentBase["AssemblyPath"];
                    }
                    else
                    {
                        ApplicationInfo applicationInfo = (ApplicationInfo) documentCollectionBase.GetParent(typeof (ApplicationInfo));
                        assemblyPath = applicationInfo.AssemblyPath;
                    }
                    assemblyProxy = coreCollaborationServer.Assemblies.GetAssemblyProxy(assemblyType,
                                                                                         assemblyPath,
                                                                                         documentBase.AssemblyName);
                    if (assemblyProxy == null)
                    {
                        AppendLogEntry(LogLevel.Warning,
                            "Could not find assembly of type '" + assemblyType + "' with name '" + documentBase.AssemblyName +
                            "' (Path: '" + assemblyPath + "'). ",
                            ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));
                    }
                    return assemblyProxy;
                default:
                    AppendLogEntry(LogLevel.Warning,
                        "Could not find assembly of type '" + assemblyType + "' with name '" + documentBase.AssemblyName +
                        "' (Path: 'unknown'). ",
                        ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));
                    return null;
            }
        }

        /// <summary>
        /// Loads the document's assembly file: resolves the proxy as GetAssemblyProxy does, then
        /// combines the root folder for the assembly type with the proxy's relative path and file
        /// name. For root R, relative path "sub" and name "X.dll" the file is R/sub/X.dll; an empty
        /// relative path gives R/X.dll, since Path.Combine with an empty second part returns the
        /// first. Unresolved proxies and other types log a warning and return null.
        /// </summary>
        internal virtual Assembly GetAssembly(DocumentBase documentBase)
        {
            string assemblyType;
            string assemblyPath = "";

            AssemblyType adaptedAssemblyName = (AssemblyType)Enum.Parse(typeof(AssemblyType), documentBase.AssemblyType, true);
            switch (adaptedAssemblyName)
            {
                case AssemblyType.Framework:
                    AssemblyProxy assemblyProxy = coreCollaborationServer.Assemblies.GetAssemblyProxy(
                        adaptedAssemblyName, "", documentBase.AssemblyName);
                    if (assemblyProxy == null)
                    {
                        AppendLogEntry(LogLevel.Warning,
                            "Could not find assembly of type '" + adaptedAssemblyName +
                            "' with name '" + documentBase.AssemblyName + "' (Path: ''). ",
                            ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));
                        return null;
                    }

                    // Framework assemblies are loaded from the framework binary folder;
                    // collaboration and application assemblies use their assembly-source folders
                    // below.
                    assemblyPath = CoreContext.FrameworkBinaryPath;
                    assemblyPath = System.IO.Path.Combine(assemblyPath, assemblyProxy.RelativePath);
                    assemblyPath = System.IO.Path.Combine(assemblyPath, assemblyProxy.Name);
                    return Assembly.LoadFile(assemblyPath);
                case AssemblyType.Collaboration:
                    assemblyProxy = coreCollaborationServer.Assemblies.GetAssemblyProxy(
                        adaptedAssemblyName, "", documentBase.AssemblyName);
                    if (assemblyProxy == null)
                    {
                        AppendLogEntry(LogLevel.Warning,
                            "Could not find assembly of type '" + adaptedAssemblyName +
                            "' with name '" + documentBase.AssemblyName + "' (Path: ''). ",
                            ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));
                        return null;
                    }

                    assemblyPath = CoreContext.AssemblySourcesCollaborationsPath();
                    assemblyPath = System.IO.Path.Combine(assemblyPath, assemblyProxy.RelativePath);
                    assemblyPath = System.IO.Path.Combine(assemblyPath, assemblyProxy.Name);
                    return Assembly.LoadFile(assemblyPath);
                case AssemblyType.Application:
                    if (documentBase.HasProperty("AssemblyPath"))
                    {
                        // In this branch the string named assemblyType holds the application path,
                        // taken from the document or its ApplicationInfo ancestor, and is passed
                        // as the lookup path.
                        assemblyType = (string)documentBase["AssemblyPath"];
                    }
                    else
                    {
                        // Here the ApplicationInfo is found from the document itself, not from a
                        // collection, so the document must already be attached.
                        ApplicationInfo applicationInfo = (ApplicationInfo)documentBase.GetParent(typeof(ApplicationInfo));
                        assemblyType = applicationInfo.AssemblyPath;
                    }

                    assemblyProxy = coreCollaborationServer.Assemblies.GetAssemblyProxy(
                        adaptedAssemblyName, assemblyType, documentBase.AssemblyName);
                    if (assemblyProxy == null)
                    {
                        AppendLogEntry(LogLevel.Warning,
                            "Could not find assembly of type '" + adaptedAssemblyName +
                            "' with name '" + documentBase.AssemblyName + "' (Path: '" + assemblyType + "'). ",
                            ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));
                        return null;
                    }

                    assemblyPath = CoreContext.AssemblySourcesApplicationsPath();
                    assemblyPath = System.IO.Path.Combine(assemblyPath, assemblyProxy.RelativePath);
                    assemblyPath = System.IO.Path.Combine(assemblyPath, assemblyProxy.Name);
                    // Assembly.LoadFile loads from the exact path built above.
                    return Assembly.LoadFile(assemblyPath);
                default:
                    AppendLogEntry(LogLevel.Warning,
                       "Could not find assembly of type '" + adaptedAssemblyName + "' with name '" + documentBase.AssemblyName +
                       "' (Path: 'unknown'). ",
                       ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));
                    return null;
            }
        }

        /// <summary>
        /// Creates a new component instance for the document by reflection, or returns null, after
        /// logging, when the assembly or type is missing. It resolves the assembly's full name for
        /// the document's type and path, picks the owning document whose live instance becomes the
        /// constructor argument, then builds the type from TypeFullName plus that full name.
        /// </summary>
        internal virtual ComponentBase GetReference(DocumentBase documentBase)
        {
            // Get the component's assembly location
            string assemblyPath;
            AssemblyType assemblyType = (AssemblyType)Enum.Parse(typeof(AssemblyType), documentBase.AssemblyType, true);
            switch (assemblyType)
            {
                // Framework and collaboration assemblies are resolved without a path.
                case AssemblyType.Framework:
                case AssemblyType.Collaboration:
                    assemblyPath = "";
                    break;
                case AssemblyType.Application:
                    if (documentBase.HasProperty("AssemblyPath"))
                    {
                        assemblyPath = (string)documentBase["AssemblyPath"];
                    }
                    else
                    {
                        ApplicationInfo applicationInfo = (ApplicationInfo)documentBase.GetParent(typeof(ApplicationInfo));
                        assemblyPath = applicationInfo.AssemblyPath;
                    }
                    break;
                // Transformation infos are not instantiated here; they are logged and give null.
                case AssemblyType.Transformation:
                    AppendLogEntry(LogLevel.Warning,
                        "Could not find assembly of type '" + assemblyType + "' with name '" + documentBase.AssemblyName +
                        "' (Path: 'unknown'). ",
                        ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));
                    return null;
                default:
                    // Reached for any enum value not handled above; ReloadInfoWithoutSave catches
                    // and logs it like any other creation failure.
                    throw new ApplicationException("Internal error! Unknown assembly type '" + assemblyType.ToString() + "'.");
            }

            // Get the assembly location                
            string fullName = coreCollaborationServer.Assemblies.GetAssemblyFullName(
                assemblyType, assemblyPath, documentBase.AssemblyName);
            // A null full name means the server's assembly list has no assembly of that name for
            // the given type and path.
            if (fullName == null)
            {
                AppendLogEntry(LogLevel.Warning,
                    "Could not find assembly of type '" + assemblyType + "' with name '" + documentBase.AssemblyName +
                    "' (Path: '" + assemblyPath + "'). ",
                    ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));

                return null;
            }

            // Create a corresponding working instance
            DocumentBase parentDocumentBase;
		    // Functoids are owned by the collaboration root; any other info sits in a collection
		    // inside an owning document, two GetParent steps up. That owner's live instance is the
		    // constructor argument, so an unloaded or unconfigured owner makes this return null
		    // with no log entry; owners must therefore be reloaded before their children.
		    if (documentBase is FunctoidInfo)
            {
                // If this is a functoid, the Core is the parent
                parentDocumentBase = coreCollaborationServer.CollaborationInfo;
            }
            else
            {
                // Get the parent of the parent of the document collection
                parentDocumentBase = (DocumentBase)documentBase.GetParent().GetParent();

                // Check if the the parent is configured and if so create an instance
                if (!parentDocumentBase.IsConfigured || !parentDocumentBase.IsReferencing)
                    return null;
            }

            // Create the instance
            Type t = Type.GetType(documentBase.TypeFullName + ", " + fullName);
            // Type.GetType with the assembly-qualified name "TypeFullName, fullName" returns null
            // here when the type cannot be found.
            if (t == null)
            {
                AppendLogEntry(LogLevel.Warning,
                    "Could not get type '" + documentBase.TypeFullName + ", " + fullName + "'.",
                    ((ConfigurationModelPropertyBase)documentBase).GetPath(".", "Name"));

                return null;
            }
            // The type needs a public constructor taking the owner's instance as its single
            // argument; otherwise Activator throws, and ReloadInfoWithoutSave logs the failure.
            object[] parameters = new object[1];
            parameters[0] = parentDocumentBase.Reference;
            ComponentBase reference = (ComponentBase)Activator.CreateInstance(t, parameters);
            return reference;
        }

        /// <summary>
        /// Integration method infos are handled by the server's shared service; AddInfo and
        /// ReloadInfoWithoutSave reach it only through this method, which derived classes can
        /// override.
        /// </summary>
        protected virtual IntegrationMethodInfoServices GetIntegrationMethodInfoServices()
        {
            return coreCollaborationServer.IntegrationMethodInfoServices;
        }

        /// <summary>
        /// In this class dynamic sub components are rejected: a null or empty array is accepted,
        /// any other length throws an ArgumentException whose resource text names the parent's
        /// ComponentName, or "(null)" when there is no parent.
        /// </summary>
        protected virtual void MergeDynamicSubComponents(DocumentBase parentDocument, SubComponentInfo[] subComponents)
        {
            if (subComponents == null || subComponents.Length <= 0)
            {
                return;
            }
            string parentName = (parentDocument == null) ? "(null)" : parentDocument.ComponentName;
            string exceptionText = AisRes.GetString("Exception.DynamicSubComponent.SubComponentsNotSupported");
            string exceptionMessage = string.Format(exceptionText, parentName);
            throw new ArgumentException(exceptionMessage, "subComponent");
        }

        /// <summary>
        /// Turns sub-component descriptions into info documents grouped by type: the outer
        /// Hashtable maps a ComponentType to an inner one mapping Name to document. A null array
        /// gives an empty result. Names must be unique within a type but may repeat across types;
        /// two entity sub components both named A make the second one, at index 1, throw.
        /// </summary>
        protected virtual Hashtable ConvertSubComponentsToInfoDocuments(
            DocumentBase parentDocument, 
            SubComponentInfo[] subComponents)
        {
            Hashtable result = new Hashtable();
            if (subComponents == null)
            {
                return result;
            }

            // subComponentNumber is the zero-based position in the array and appears in each error
            // message, including those thrown by CreateInfoDocumentForSubComponent.
            int subComponentNumber = 0;
            foreach (SubComponentInfo subComponent in subComponents)
            {
                DocumentBase subComponentDocument =
                    CreateInfoDocumentForSubComponent(parentDocument, subComponent, subComponentNumber);

                ComponentType subComponentType = subComponentDocument.GetComponentType();
                Hashtable subComponentTypeCache = (Hashtable)result[subComponentType];
                if (subComponentTypeCache == null)
                {
                    subComponentTypeCache = new Hashtable();
                    result.Add(subComponentType, subComponentTypeCache);
                }

                if (subComponentTypeCache.ContainsKey(subComponentDocument.Name))
                {
                    string exceptionText = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoDuplicateName");
                    string exceptionMessage = string.Format(exceptionText, subComponentNumber, subComponentDocument.Name);
                    throw new ArgumentException(exceptionMessage, "subComponent");
                }

                subComponentTypeCache.Add(subComponentDocument.Name, subComponentDocument);

                subComponentNumber++;
            }

            return result;
        }

        /// <summary>
        /// Validates one sub-component description and builds a detached info document for it,
        /// throwing at the first problem with a resource message that includes componentNumber.
        /// Checks run in order: description and its Type present, name valid, display name length,
        /// type is a component, type carries a ComponentAttribute, its assembly has a file
        /// location, an application ancestor exists when needed, and the server knows the
        /// component.
        /// </summary>
        protected virtual DocumentBase CreateInfoDocumentForSubComponent(
            DocumentBase parentDocument, 
            SubComponentInfo subComponent, 
            int componentNumber)
        {
            if (subComponent == null)
            {
                string exceptionText = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoNull");
                string exceptionMessage = string.Format(exceptionText, componentNumber);

                throw new ArgumentNullException("subComponent", exceptionMessage);
            }

            Type subComponentType = subComponent.Type;
            if (subComponentType == null)
            {
                string exceptionText = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoTypeNull");
                string exceptionMessage = string.Format(exceptionText, componentNumber);
                throw new ArgumentException(exceptionMessage, "subComponent");
            }

            // With no name given, the type's simple name is used; a type Ns.Widget gives Widget.
            string name = (subComponent.Name != null) ? subComponent.Name : subComponentType.Name;
            if (! IsNameValid(name))
            {
                string exceptionText = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoNameInvalid");
                string exceptionMessage = string.Format(exceptionText, componentNumber, name);
                throw new NamingConflictException(name, NamingConflictType.NotValid, NameType.Name, exceptionMessage);
            }

            // A null display name passes here because IsDisplayNameValid accepts null; only
            // lengths over 80 fail.
            string displayName = subComponent.DisplayName;
            if (! IsDisplayNameValid(displayName))
            {
                string exceptionText = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoDisplayNameInvalid");
                string exceptionMessage = string.Format(exceptionText, componentNumber, displayName, maxDisplayNameLength);
                throw new NamingConflictException(displayName, NamingConflictType.NotValid, NameType.DisplayName, exceptionMessage);
            }

            // The reflected component type decides both the document class created and the
            // assembly type.
            ComponentType parentComponentType = ComponentReflectionHelper.ReflectComponentType(subComponentType);
            if (parentComponentType == ComponentType.None)
            {
                string exceptionText = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoNotAComponent");
                string exceptionMessage = string.Format(exceptionText, componentNumber, subComponentType.FullName);
                throw new ArgumentException(exceptionMessage, "subComponent");
            }

            object[] componentAttributes = subComponentType.GetCustomAttributes(typeof(ComponentAttribute), false);
            if (componentAttributes.Length <= 0)
            {
                string exceptionText = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoNoComponentAttribute");
                string exceptionMessage = string.Format(exceptionText, componentNumber, subComponentType.FullName);
                throw new ArgumentException(exceptionMessage, "subComponent");
            }
            // Only the first ComponentAttribute is used; its Name and ParentPath identify the
            // component within its assembly.
            ComponentAttribute componentAttribute = componentAttributes[0] as ComponentAttribute;
            string componentName = componentAttribute.Name;
            string componentParent = componentAttribute.ParentPath;

            AssemblyType assemblyType = GetAssemblyType(parentComponentType);

            // Only the file name of the loaded assembly's location is kept, so a location ending
            // in bin/X.dll gives X.dll; an empty location, as for an assembly loaded from memory,
            // is rejected.
            string assemblyName = subComponentType.Assembly.Location;
            if (assemblyName == null || String.Empty == assemblyName)
            {
                string exceptionText = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoNoLocation");
                string exceptionMessage = string.Format(exceptionText, componentNumber);
                throw new ArgumentException(exceptionMessage, "subComponent");
            }
            assemblyName = Path.GetFileName(assemblyName);

            string assemblyPath = String.Empty;
            // Application components are looked up under the path of the ApplicationInfo above the
            // parent document; other types use an empty path.
            if (AssemblyType.Application == assemblyType)
            {
                // The assembly path for application components is the parent application's path.
                ApplicationInfo applicationInfo =
                    ((parentDocument.GetParent(typeof(ApplicationInfo)) as ApplicationInfo));
                if (applicationInfo == null)
                {
                    string exceptionText = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoParentNotApplication");
                    string exceptionMessage = string.Format(exceptionText, componentNumber);
                    throw new ArgumentException(exceptionMessage, "subComponent");
                }

                assemblyPath = applicationInfo.AssemblyPath;
            }

            // The server's assembly list must already contain the component; the proxy found here
            // supplies the relative path stored below.
            AssemblyComponentProxy assemblyComponentProxy = coreCollaborationServer.Assemblies.GetAssemblyComponentProxy(
                assemblyType, assemblyPath, assemblyName, parentComponentType, componentName, componentParent);
            if (assemblyComponentProxy == null)
            {
                string exceptionText = AisRes.GetString("Exception.DynamicSubComponent.SubComponentInfoNoAssemblyComponentProxy");
                string exceptionMessage = string.Format(exceptionText, componentNumber);
                throw new ArgumentException(exceptionMessage, "subComponent");
            }

            DocumentBase subComponentDocument = CreateDocument(parentComponentType);

            subComponentDocument.Name = name;
            // DisplayName is copied from the description as given, which may be null, while Name
            // may have been defaulted above.
            subComponentDocument.DisplayName = subComponent.DisplayName;
            subComponentDocument.Description = subComponent.Description;
            subComponentDocument.Category = string.Empty;
            subComponentDocument.ComponentName = componentName;
            subComponentDocument.ComponentParent = componentParent;
            subComponentDocument.TypeFullName = subComponentType.FullName;
            subComponentDocument.AssemblyType = assemblyType.ToString();
            subComponentDocument.AssemblyName = assemblyName;

            if (subComponentDocument.HasProperty("AssemblyPath"))
            {
                subComponentDocument["AssemblyPath"] = assemblyComponentProxy.AssemblyProxy.RelativePath;
            }

            // Both dates share one instant, as in AddInfo.
            subComponentDocument.DateCreated = DateTime.UtcNow;
            subComponentDocument.DateModified = subComponentDocument.DateCreated;

            // A configuration object is serialized to XML and then encrypted, the same form stored
            // configuration has before ReloadInfoWithoutSave decrypts it; a null configuration
            // stays null.
            subComponentDocument.Configuration = (subComponent.Configuration == null) ? null :
                CoreContext.EncryptConfiguration(ObjectXmlSerialization.SerializeObjectToXml(subComponent.Configuration));

            // IsDynamic marks the document as produced from a sub-component description.
            subComponentDocument.IsDynamic = true;

            return subComponentDocument;
        }

        /// <summary>
        /// Maps each component type to its info document class and attaches the server's service
        /// for that type, so the new document is handled by the matching service rather than by
        /// this one. None and any unlisted value throw ArgumentOutOfRangeException.
        /// </summary>
        private DocumentBase CreateDocument(ComponentType componentType)
        {
            DocumentBase infoDocumentBase;
            switch (componentType)
            {
                case ComponentType.None:
                    throw new ArgumentOutOfRangeException("componentType", componentType, "Internal error. Unexpected component type.");
                case ComponentType.Application:
                    infoDocumentBase = new ApplicationInfo();
                    infoDocumentBase.Service = coreCollaborationServer.ApplicationInfoServices;
                    break;
                case ComponentType.Identity:
                    infoDocumentBase = new IdentityInfo();
                    infoDocumentBase.Service = coreCollaborationServer.IdentityInfoServices;
                    break;
                case ComponentType.Entity:
                    infoDocumentBase = new EntityInfo();
                    infoDocumentBase.Service = coreCollaborationServer.EntityInfoServices;
                    break;
                case ComponentType.Association:
                    infoDocumentBase = new AssociationInfo();
                    infoDocumentBase.Service = coreCollaborationServer.AssociationInfoServices;
                    break;
                case ComponentType.Journal:
                    infoDocumentBase = new JournalInfo();
                    infoDocumentBase.Service = coreCollaborationServer.JournalInfoServices;
                    break;
                case ComponentType.Query:
                    infoDocumentBase = new QueryInfo();
                    infoDocumentBase.Service = coreCollaborationServer.QueryInfoServices;
                    break;
                case ComponentType.Reportlet:
                    infoDocumentBase = new ReportletInfo();
                    infoDocumentBase.Service = coreCollaborationServer.ReportletInfoServices;
                    break;
                case ComponentType.Service:
                    infoDocumentBase = new ServiceInfo();
                    infoDocumentBase.Service = coreCollaborationServer.ServiceInfoServices;
                    break;
                case ComponentType.Process:
                    infoDocumentBase = new ProcessInfo();
                    infoDocumentBase.Service = coreCollaborationServer.ProcessInfoServices;
                    break;
                case ComponentType.Transformation:
                    infoDocumentBase = new TransformationInfo();
                    infoDocumentBase.Service = coreCollaborationServer.TransformationInfoServices;
                    break;
                case ComponentType.CompositeReportlet:
                    infoDocumentBase = new CompositeReportletInfo();
                    infoDocumentBase.Service = coreCollaborationServer.CompositeReportletInfoServices;
                    break;
                case ComponentType.Report:
                    infoDocumentBase = new ReportInfo();
                    infoDocumentBase.Service = coreCollaborationServer.ReportInfoServices;
                    break;
                case ComponentType.Schedule:
                    infoDocumentBase = new ScheduleInfo();
                    infoDocumentBase.Service = coreCollaborationServer.ScheduleInfoServices;
                    break;
                case ComponentType.Correlation:
                    infoDocumentBase = new CorrelationInfo();
                    infoDocumentBase.Service = coreCollaborationServer.CorrelationInfoServices;
                    break;
                case ComponentType.CorrelationStore:
                    infoDocumentBase = new CorrelationStoreInfo();
                    infoDocumentBase.Service = coreCollaborationServer.CorrelationStoreInfoServices;
                    break;
                case ComponentType.SyncLog:
                    infoDocumentBase = new SyncLogInfo();
                    infoDocumentBase.Service = coreCollaborationServer.SyncLogInfoServices;
                    break;
                case ComponentType.SyncLogStore:
                    infoDocumentBase = new SyncLogStoreInfo();
                    infoDocumentBase.Service = coreCollaborationServer.SyncLogStoreInfoServices;
                    break;
                case ComponentType.Functoid:
                    infoDocumentBase = new FunctoidInfo();
                    infoDocumentBase.Service = coreCollaborationServer.FunctoidInfoServices;
                    break;
                default:
                    throw new ArgumentOutOfRangeException(
                        "componentType", componentType, "Internal error. Unknown component type.");
            }
            return infoDocumentBase;
        }

        /// <summary>
        /// Maps component types to assembly types: the application-level types to Application,
        /// process, composite reportlet and functoid to Collaboration, report, schedule,
        /// correlation and sync-log types to Framework, and transformation to Transformation. None
        /// and unknown values throw.
        /// </summary>
        private AssemblyType GetAssemblyType(ComponentType componentType)
        {
            switch (componentType)
            {
                case ComponentType.None:
                    throw new ArgumentOutOfRangeException("componentType", componentType, "Internal error. Unexpected component type.");
                case ComponentType.Application:
                case ComponentType.Identity:
                case ComponentType.Entity:
                case ComponentType.Association:
                case ComponentType.Journal:
                case ComponentType.Query:
                case ComponentType.Reportlet:
                case ComponentType.Service:
                    return AssemblyType.Application;
                case ComponentType.Process:
                case ComponentType.CompositeReportlet:
                case ComponentType.Functoid:
                    return AssemblyType.Collaboration;
                case ComponentType.Report:
                case ComponentType.Schedule:
                case ComponentType.Correlation:
                case ComponentType.CorrelationStore:
                case ComponentType.SyncLog:
                case ComponentType.SyncLogStore:
                    return AssemblyType.Framework;
                case ComponentType.Transformation:
                    return AssemblyType.Transformation;
                default:
                    throw new ArgumentOutOfRangeException("componentType", componentType, "Internal error. Unknown component type.");
            }
        }

        /// <summary>
        /// Name rules are held by the server's ComponentServices; this class forwards the check.
        /// </summary>
        private bool IsNameValid(string name)
        {
            return coreCollaborationServer.ComponentServices.ValidateComponentName(name);
        }

        private bool IsDisplayNameValid(string displayName)
        {
            // Null is valid and so is an empty string; only lengths above maxDisplayNameLength
            // fail, so 80 characters pass and 81 fail. ValidateUpdateInfo rejects null and empty
            // separately.
            return (displayName == null) || !(displayName.Length > maxDisplayNameLength);
        }
    }
}
