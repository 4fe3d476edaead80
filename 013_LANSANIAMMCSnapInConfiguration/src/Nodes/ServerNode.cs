/*
 * Represents one configured server as a console tree node, keeping its icon, message view, menu
 * items and collaboration child nodes in step with the state of a ServerModel. The node's tag
 * holds a RemoteServerConfig; a null tag marks a node still waiting for a server, whose expand and
 * property requests call StartServerWizard instead. Initialize or the start handler builds the
 * ServerModel and subscribes to its events, after which SetState maps each ServerState to graying,
 * images and child nodes. Start and stop go through the Windows service found on this machine and
 * then poll the model, while pause and resume call the model's ServerService. Property pages stage
 * edits in serverInfoUpdates, which UpdateServerConfig sends to the model on apply, and the
 * collaboration wizards are cached in fields until they close, when a finished one adds its
 * collaboration as a child node.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Runtime.InteropServices;
using System.ServiceProcess;

using LANSANIA.Diagnostics;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.Branding;
using LANSANIA.MMC.Library;
using static LANSANIA.MMC.Library.Forms.PropertySheet;
using LANSANIA.Server.Definition.Models;
using LANSANIA.Server.Definition.Services.Common;
using LANSANIA.Server.Definition.Services.Exceptions;

using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Forms;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Server;
using LANSANIA.MMC.SnapIn.Configuration.Resources;

using LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCollaboration;
using LANSANIA.Clients.Spi.Helpers;
using SynchronizationConflictException = LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException;
using WizardForm = LANSANIA.MMC.SnapIn.Configuration.Wizards.NewCollaboration.WizardForm;
using ImportWizardForm = LANSANIA.MMC.SnapIn.Configuration.Wizards.ImportCollaboration.WizardForm;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes 
{
    public partial class ServerNode : FormNode, IDetailPropertyPage, IDefaultPage, IHelpNode 
    {
        #region Variables

        /// <summary>
        /// Copied from tag in Initialize and startServer_Handler. CalcDisplayName and LocalAIS
        /// dereference it, so they may only run once a tag has been set.
        /// </summary>
        private RemoteServerConfig remoteServerConfig;
        /// <summary>
        /// The menu items are fields so that SetState can change their Grayed flag in every state,
        /// including items that were never added to the menu.
        /// </summary>
        private MenuItem startServer;
        private MenuItem stopServer;
        private MenuItem pauseServer;
        private MenuItem resumeServer;
        private MenuItem newCollaboration;
        /// <summary>
        /// Cached wizard: one instance is reused across menu clicks and keeps its Settings until
        /// OnWizardPageClosed or OnWizardPageCanceled sets the field back to null.
        /// </summary>
        private WizardForm newCollaborationWizard;
        /// <summary>
        /// Maps collaboration names to their CollaborationNode. AppendCollaborations rebuilds it,
        /// OnWizardPageClosed adds to it and node_OnDeleteEvent removes from it; SortedList.Add
        /// throws ArgumentException on a name that is already present.
        /// </summary>
        public SortedList sortedListCollaboration;
        /// <summary>
        /// Null until Initialize or startServer_Handler runs with a non-null tag.
        /// CanOpenPropertyPage checks for null; most other members dereference it directly, so they
        /// need a node that already has a server.
        /// </summary>
        private ServerModel serverModel;
        private MenuItem importCollaboration;
        private ImportWizardForm importCollaborationWizard;
        /// <summary>
        /// Backing fields for the custom event accessors further down; the Connected and
        /// Disconnected ones relay the model's own events.
        /// </summary>
        private event EventHandler onCollaborationDelete;
        private event EventHandler onServerConnected;
        private event EventHandler onServerDisconnected;
        /// <summary>
        /// Edits staged by the property pages under the keys "Description", "DisplayName" and
        /// "Name". CreatePropertySheet clears it and UpdateServerConfig hands it to the model.
        /// </summary>
        private NameValueCollection serverInfoUpdates;
        /// <summary>
        /// Stays null when no service named AIS2SrvSvc is found or the service list can't be read;
        /// the start and stop items are then left out of the menu.
        /// </summary>
        private ServiceController serviceController;
        #endregion

        #region Constructor
        
        /// <summary>
        /// Builds every menu item grayed and lets SetState enable the right ones later. If tag is
        /// already non-null at this point the node initializes itself at once; otherwise Initialize
        /// or OnExpand handles it.
        /// </summary>
        public ServerNode(SnapinBase snapin) : base(snapin) 
        {   
            // False so that the first switch to Running lets AppendSubNodes list the
            // collaborations.
            childsInitialized=false;
            displayName = BrandingResource_MMC_AIS_Application_Name.GetString();
            controlType = typeof(AISRootForm);
            supportRunTimePropertyPages = true;
            // The caption is formatted with the branding name set just above, so the two lines
            // must stay in this order.
            this.PropertySheetCaption = Resource_ServerNode_PropertySheet_Caption.GetString(displayName);
            
            // collaboration list instantiation
            this.sortedListCollaboration = new SortedList();

            serverInfoUpdates = new NameValueCollection();

            //search the AIS Service
            try
            {
            // Scans all services on this machine and keeps the first whose name equals AIS2SrvSvc
            // with an exact, case-sensitive string comparison.
            foreach (ServiceController service in ServiceController.GetServices())
            {
                if (service.ServiceName == "AIS2SrvSvc")
                {
                    this.serviceController = service;
                    break;
                }
            }
            }
            catch (NotImplementedException)
            {
                // No service control here (Mono): the node works without the start and stop items.
                this.snapin.LogManager.Append(LogLevel.Verbose, "The Windows service AIS2SrvSvc can't be controlled here");
            }

			// start menu item
			this.startServer = new MenuItem( 
				Resource_ServerNode_Start.GetString(),
				Resource_ServerNode_Start_Hint.GetString());
			// The item starts grayed; SetState enables it in the Disconnected, Connected and
			// Stopped states.
			startServer.Handler += new MenuCommandHandler(this.startServer_Handler );
            startServer.Grayed = true;

            // The item is created in any case, so SetState can set its Grayed flag without a null
            // check even when it is not in the menu.
            if (this.serviceController != null) this.AddTopMenuItem(startServer);

            // pause menu item
            this.pauseServer = new MenuItem(
                Resource_ServerNode_Pause.GetString(),
                Resource_ServerNode_Pause_Hint.GetString());
            pauseServer.Handler+=new MenuCommandHandler(this.pauseServer_Handler);
            pauseServer.Grayed = true;

            // resume menu item
            this.resumeServer = new MenuItem(
                Resource_ServerNode_Resume.GetString(),
                Resource_ServerNode_Resume_Hint.GetString());
            resumeServer.Handler += new MenuCommandHandler(this.resumeServer_Handler);
            resumeServer.Grayed = true;

			// stop menu item
			this.stopServer = new MenuItem( 
				Resource_ServerNode_Stop.GetString(),
				Resource_ServerNode_Stop_Hint.GetString());
			stopServer.Handler+=new MenuCommandHandler(this.stopServer_Handler);
            stopServer.Grayed = true;

            // Same rule as the start item: the stop command only appears when this machine's
            // service was found, which stopServer_Handler relies on when it refreshes the
            // controller.
            if (this.serviceController != null) this.AddTopMenuItem(stopServer);

            // separator
            MenuItem separator = new MenuItem("-", null);
            separator.Separator = true;
            // The separator splits the service commands from the collaboration commands in the top
            // menu.
            this.AddTopMenuItem(separator);
            
            // newCollaboration menu item
            this.newCollaboration = new MenuItem(
                Resource_ServerNode_NewCollaboration.GetString(),
                Resource_ServerNode_NewCollaboration_Hint.GetString());
            newCollaboration.Handler += new MenuCommandHandler(this.addCollaboration_Handler);
            this.AddTopMenuItem(newCollaboration);

            // import Collaboration menu item
            this.importCollaboration = new MenuItem(
                Resource_ServerNode_ImportCollaboration.GetString(),
                Resource_ServerNode_ImportCollaboration_Hint.GetString());
            importCollaboration.Handler += new MenuCommandHandler(this.importCollaboration_Handler);
            // Import stays grayed until SetState sees the Running state.
            importCollaboration.Grayed = true;
            this.AddTopMenuItem(importCollaboration);

            // Sets bit 64 in MMC_Verbs with a bitwise OR, leaving any verb bits already set by the
            // base class unchanged.
            this.MMC_Verbs |= 64u;

            // A node that already has its server config initializes right away; a placeholder
            // waits until the wizard gives it one.
            if (tag != null)
            {
                this.snapin.LogManager.Append(LogLevel.Verbose, "Initialize server node on .ctor");
                Initialize();
            } 
        }
        #endregion

        #region IBaseNode Members

        /// <summary>
        /// Returns at once for a placeholder. Otherwise it names the node, creates and connects the
        /// ServerModel, and calls SetState early only when the server is unreachable. The handlers
        /// are subscribed after Connect and CheckServer, so state changes raised during those calls
        /// do not reach this node.
        /// </summary>
        public override void Initialize() 
        {
            if (tag == null)
            {
                //the server node is for adding a new server node
                return;
            }

            //the server node alread exists
            remoteServerConfig = tag as RemoteServerConfig;
            // Requires tag to be a RemoteServerConfig: the as-cast above gives null for any other
            // type, and CalcDisplayName dereferences that value.
            this.DisplayName = CalcDisplayName();

            //creatin and connecting to the server model
            serverModel = new ServerModel(snapin.LogManager, remoteServerConfig);
            serverModel.Connect();

            if(!serverModel.CheckServer())
            {
                //if the server is not reachable will disable controls
                SetState();
            }

            //registering events
            serverModel.OnServerStateChangedEvent+=new EventHandler(serverModel_OnServerStateChanged);
            serverModel.OnServerConnectedEvent += new EventHandler(serverModel_OnServerConnectedEvent);
            serverModel.OnServerDisconnectedEvent += new EventHandler(serverModel_OnServerDisconnectedEvent);

            // BinaryRootPath is read from ServerInfo only in the Running state; in the other
            // states the assembly loader's paths are left as they are.
            if (serverModel.ServerState == ServerState.Running)
            {
                AssemblyLoader.AppendBasePath(serverModel.ServerInfo.BinaryRootPath);
            }
        }
        
        /// <summary>
        /// A local server shows only its display name; a remote one adds the server name in
        /// parentheses, for example DisplayName "Main" with ServerName "host7" gives "Main
        /// (host7)". LocalAIS decides which form is used.
        /// </summary>
        private String CalcDisplayName()
        {
            if (LocalAIS)
            {
                return remoteServerConfig.DisplayName;
            }
            else
            {
                return string.Format("{0} ({1})", remoteServerConfig.DisplayName, remoteServerConfig.ServerName);
            } 
        }

        /// <summary>
        /// Called when the node expands.
        /// </summary>
        public override void OnExpand() 
        {
            // The node that has no server yet asks for one first; connecting expands it again.
            if (tag == null)
            {
                // A node without a server cannot list anything, so expanding it opens the wizard
                // and skips the base expand.
                this.StartServerWizard();
                return;
            }

            // SetState appends the collaborations only when they are not listed yet, so an expand after
            // they were listed (e.g. on resume) does not list them twice. Deleting them here would
            // make the console send the expand again when SetState selects the node.
            // Refreshes the model's state without raising the extra handling of the parameterless
            // check, so SetState below reads the current state.
            this.serverModel.CheckServer(false);
            this.SetState();

            // The base expand runs after SetState, so it sees the children that a Running state
            // has just added.
            base.OnExpand();
        }

        /// <summary>
        /// Refuses to refresh while forms for this node are open. In any state other than Running
        /// it first reconnects, then refreshes the state quietly and reapplies it. It dereferences
        /// serverModel, so it needs a node that has a server.
        /// </summary>
        public override void OnRefresh()
        {
            // if any form is open the node should not be refreshed
            if (!snapin.CheckOpenForms(this)) return;
            
            // connect to the server if the server is not already connected
            if (serverModel.ServerState != ServerState.Running) this.serverModel.Connect();
            
            this.serverModel.CheckServer(false);
            this.SetState();

            base.OnRefresh();
        }

        /// <summary>
        /// Add the child nodes if they are not allready initialized
        /// </summary>
        private void AppendSubNodes()
        {
            // The guard makes repeated Running notifications harmless: the children are listed
            // once until RemoveSubNodes resets the flag.
            if (childsInitialized) return;
            
            // AppendCollaborations calls RemoveSubNodes itself, which does nothing here because
            // the flag is still false; the flag is set only afterwards.
            this.AppendCollaborations();

            childsInitialized = true;
        }

        /// <summary>
        /// Removes the child nodes if they are initialized
        /// </summary>
        private void RemoveSubNodes() 
        {
            if (!childsInitialized) return;

            // Only the tree children are deleted; sortedListCollaboration keeps its entries until
            // the next AppendCollaborations clears it, so GetCollaboration can still return those
            // nodes in the meantime.
            this.DeleteAllSubItems();
            childsInitialized = false;
        }
        #endregion

        #region server menu controls
       
        /// <summary>
        /// Called when the server state of the model changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void serverModel_OnServerStateChanged(object sender, EventArgs e) 
        {
            //if the server state changes the menu item must be set correct
            this.SetState();
        }

        /// <summary>
        /// set the controls depending on the server state
        /// </summary>
        public void SetState() 
        {
            // Running keeps ViewMode.Default, and every other state clears the MessageView bit
            // from it. Children are removed in Disconnected, Paused and Stopped, left as they are
            // in Connected and listed in Running. Property pages are allowed only in Connected and
            // Running, and the collaboration commands only in Running. Running sets no message or
            // icon, so the previous values stay. A state not listed in the switch changes nothing
            // but the name and the refresh below.
            switch(serverModel.ServerState) 
            {
                case ServerState.Disconnected : 

                    RemoveSubNodes();
                    
                    ViewMode = ViewMode.Default & ~ViewMode.MessageView;
                    messageText = Resource_ServerNode_Disconnected_Message.GetString();
                    messageTitle = Resource_ServerNode_Disconnected_Caption.GetString();
                    icon = IconIdentifier.IDI_SErrorItem;

                    OpenImageIndex = ClosedImageIndex = ResultImageIndex = (int)AISImageList.ClosedServer;

                    // Disconnected: only start is enabled.
                    startServer.Grayed = false;
                    pauseServer.Grayed = true;
                    resumeServer.Grayed = true;
                    stopServer.Grayed = true;
                    newCollaboration.Grayed = true;
                    importCollaboration.Grayed = true;
                    supportRunTimePropertyPages = false;
                    break;

                case ServerState.Connected : 

                    ViewMode = ViewMode.Default & ~ViewMode.MessageView;
                    messageText = Resource_ServerNode_Connected_Message.GetString();
                    messageTitle = Resource_ServerNode_Connected_Caption.GetString();
                    icon = IconIdentifier.IDI_SWin95Machine;
                    
                    OpenImageIndex = ClosedImageIndex = ResultImageIndex = (int)AISImageList.OpenServer;

                    // Connected: start and stop are enabled, but the collaboration commands wait
                    // for Running.
                    startServer.Grayed = false;
                    pauseServer.Grayed = true;
                    resumeServer.Grayed = true;
                    stopServer.Grayed = false;
                    newCollaboration.Grayed = true;
                    importCollaboration.Grayed = true;
                    supportRunTimePropertyPages = true;
                    break;

                case ServerState.Running : 

                    ViewMode = ViewMode.Default;
                    
                    OpenImageIndex = ClosedImageIndex = ResultImageIndex = (int)AISImageList.OpenServer;

                    startServer.Grayed = true;
                    pauseServer.Grayed = false;
                    resumeServer.Grayed = true;
                    stopServer.Grayed = false;
                    newCollaboration.Grayed = false;
                    importCollaboration.Grayed = false;
                    supportRunTimePropertyPages = true;

                    // Listing happens last, after the flags are set, and only once thanks to the
                    // guard in AppendSubNodes.
                    this.AppendSubNodes();
                    break;

                case ServerState.Paused : 

                    this.RemoveSubNodes();

                    ViewMode = ViewMode.Default & ~ViewMode.MessageView;
                    icon = IconIdentifier.IDI_SLogo95Box;
                    messageText = Resource_ServerNode_Paused_Message.GetString();
                    messageTitle = Resource_ServerNode_Paused_Caption.GetString();

                    OpenImageIndex = ClosedImageIndex = ResultImageIndex = (int)AISImageList.OpenServer;

                    startServer.Grayed = true;
                    pauseServer.Grayed = true;
                    // Paused: resume is the only enabled command.
                    resumeServer.Grayed = false;
                    stopServer.Grayed = true;
                    newCollaboration.Grayed = true;
                    importCollaboration.Grayed = true;
                    supportRunTimePropertyPages = false;
                    break;

                case ServerState.Stopped : 

                    RemoveSubNodes();
                    
                    ViewMode = ViewMode.Default & ~ViewMode.MessageView;
                    messageText = Resource_ServerNode_Stopped_Message.GetString();
                    messageTitle = Resource_ServerNode_Stopped_Caption.GetString();
                    icon = IconIdentifier.IDI_SErrorItem;
                    
                    OpenImageIndex = ClosedImageIndex = ResultImageIndex = (int)AISImageList.ClosedServer;

                    startServer.Grayed = false;
                    pauseServer.Grayed = true;
                    resumeServer.Grayed = true;
                    stopServer.Grayed = true;
                    newCollaboration.Grayed = true;
                    importCollaboration.Grayed = true;
                    supportRunTimePropertyPages = false;
                    break;
            }

            // Placeholder nodes have no config, so their name is left as the constructor set it.
            if (remoteServerConfig != null) this.DisplayName = CalcDisplayName();

            this.RefreshItem();
            // RefreshItem pushes the new images and name to the console, then Select shows the
            // result view that matches the new ViewMode.
            this.Select();
        }

        /// <summary>
        /// Only reachable from the menu when this machine's service was found, so serviceController
        /// is non-null in the loop. It refuses while forms are open, asks the service to stop,
        /// waits, and then removes the children without waiting for a state event.
        /// </summary>
        private void stopServer_Handler(object item,BaseNode node) 
        {
            if (!snapin.CheckOpenForms(this)) return;

            // Acts on the controller found on this machine, whichever server the node points at;
            // for a remote node the wait loop below ends after its first pass.
            StopIntegrationServices();
            
            // Blocks here, pumping console messages once a second, until the server stops
            // answering; the DoEvents call keeps the console window responsive during the wait. The
            // loop also ends once this machine's service is no longer stopping, or for a remote server.
            while (this.serverModel.CheckServer())
            {
                snapin.DoEvents();
                System.Threading.Thread.Sleep(1000);
                this.serviceController.Refresh();
                // For example, a local service that stays in StopPending for three seconds keeps
                // the loop going for about three passes; once the status changes, or the server
                // stops answering, the wait ends.
                if (!LocalAIS || this.serviceController.Status != ServiceControllerStatus.StopPending) break;
            }

            RemoveSubNodes();
        }

        /// <summary>
        /// Suspends only when the server answers and no forms are open. The second check runs even
        /// when the first failed, but the open-forms return skips it.
        /// </summary>
        private void pauseServer_Handler(object item, BaseNode node) 
        {
            if (serverModel.CheckServer())
            {
                // if any form is open the server shouldn't be paused
                if (!snapin.CheckOpenForms(this)) return;
                
                serverModel.ServerService.Suspend();
            }
            
            serverModel.CheckServer();
        }


        /// <summary>
        /// Mirrors the pause handler: Resume is called only for a reachable server with no open
        /// forms, then the server is checked once more.
        /// </summary>
        private void resumeServer_Handler(object item,BaseNode node) 
        {
            if (serverModel.CheckServer())
            {
                // if any form is open the server shouldn't be resumed
                if (!snapin.CheckOpenForms(this)) return;

                serverModel.ServerService.Resume();
            }
            
            serverModel.CheckServer();
        }
        #endregion

        #region collaboration methods

        /// <summary>
        /// Removes a collaboration from the list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void node_OnDeleteEvent(object sender, NodeEventArgs args) 
        {
            // Removes the entry by the node's Name, while AppendCollaborations adds it under
            // collaboration.Name, so the two must match. A missing key is ignored by
            // SortedList.Remove, and the cast requires the sender to be a CollaborationNode.
            sortedListCollaboration.Remove(((CollaborationNode)sender).Name);
            // Relays the deleted node as sender with fresh EventArgs to the subscribers of
            // OnCollaborationDelete.
            if (onCollaborationDelete != null) onCollaborationDelete(sender, new EventArgs());
        }


        /// <summary>
        /// Starts this machine's service if it is stopped, then, for a node with a server, replaces
        /// serverModel with a new model, subscribes to its events and retries Connect every five
        /// seconds. If the server connects, its binary path is added to the assembly loader.
        /// </summary>
        private void startServer_Handler(Object item,BaseNode node)
        {
            StartIntegrationServices();

            if (tag == null) 
            {
                return;
            }

            #region start the server

            //bind the doc to the controls
            remoteServerConfig = tag as RemoteServerConfig;

            //creatin and connecting to the server model
            serverModel = new ServerModel(snapin.LogManager, remoteServerConfig);

            //registering events
            serverModel.OnServerStateChangedEvent+=new EventHandler(serverModel_OnServerStateChanged);
            serverModel.OnServerConnectedEvent += new EventHandler(serverModel_OnServerConnectedEvent);
            serverModel.OnServerDisconnectedEvent += new EventHandler(serverModel_OnServerDisconnectedEvent);
            
            //wait until the server is connected
            while(!serverModel.Connect()) 
            {
                snapin.DoEvents();
                System.Threading.Thread.Sleep(5000);
                // Waiting only goes on while this machine's service is starting or running.
                this.serviceController.Refresh();
                // The wait ends when the node is remote or the local service is in any state other
                // than StartPending or Running. For example, a remote server that fails its first
                // Connect gets one five-second pause, then SetState shows the model's state and
                // the handler returns.
                if (!LocalAIS || (this.serviceController.Status != ServiceControllerStatus.StartPending && this.serviceController.Status != ServiceControllerStatus.Running))
                {
                    SetState();
                    return;
                }
            }

            // Reached only after Connect returned true, so ServerInfo is read from a connected
            // model.
            AssemblyLoader.AppendBasePath(serverModel.ServerInfo.BinaryRootPath);

            #endregion
        }
        #endregion

        #region AppendCollaborations

        /// <summary>
        /// Clears the name map and the children, and leaves both empty if the server does not
        /// answer. Otherwise it inserts one CollaborationNode per CollaborationReferenceInfo, wires
        /// each node's delete event, and maps it by the collaboration's name.
        /// </summary>
        private void AppendCollaborations()
        {
            sortedListCollaboration.Clear();
            RemoveSubNodes();

            if (!serverModel.CheckServer()) return;
            
            BaseNode node;
            CollaborationModel collaboration;
            
            foreach(CollaborationReferenceInfo info in serverModel.ServerInfo.CollaborationReferenceInfos)
            {
                collaboration = new CollaborationModel(this.Snapin.LogManager, this.serverModel, info);
                node = new CollaborationNode(this.Snapin, collaboration);
                node.OnDeleteEvent += new NodeNotificationHandler(node_OnDeleteEvent);
                this.InsertItem(node);
                // Two references with the same name make SortedList.Add throw, after the node has
                // already been inserted into the tree.
                sortedListCollaboration.Add(collaboration.Name, (CollaborationNode)node);
            }
            
            this.RefreshItem();
        }

        /// <summary>
        /// Returns null for a name that is not mapped; a null name makes SortedList.Contains throw
        /// ArgumentNullException.
        /// </summary>
        public CollaborationNode GetCollaboration(String collaborationName)
        {
            if (sortedListCollaboration.Contains(collaborationName))
            { 
                return (CollaborationNode)sortedListCollaboration[collaborationName];
            }
            else
            { 
                return null;    
            }
        }
        
        #endregion
        
        /// <summary>
        /// Checks run in a fixed order: open forms, then reachability with a warning box, then the
        /// wizard is built once. Its Node and ServerModel settings are fixed at that point, so a
        /// cached wizard keeps the model it was created with until it is closed or canceled.
        /// </summary>
        public void addCollaboration_Handler(Object item, BaseNode node)
        {
            if (!snapin.CheckOpenForms(this)) return;
            
            if (!serverModel.CheckServer())
            {
                snapin.ShowMessageBox(
                    Resource_LostServerException_Text.GetString(), 
                    Resource_LostServerException_Caption.GetString(), 
                    LANSANIA.MMC.Library.MessageBoxButtons.OK, 
                    LANSANIA.MMC.Library.MessageBoxIcons.Warning);
                return;
            }
            
            if (newCollaborationWizard == null)
            {
                newCollaborationWizard = new WizardForm();
                newCollaborationWizard.Settings.Add("Node", this);
                newCollaborationWizard.Settings.Add("ServerModel", serverModel);
            }

            this.ShowWizard(newCollaborationWizard);
        }


        /// <summary>
        /// After the base handling, drops the cached wizard of the type that was canceled, so the
        /// next menu click starts with a fresh one.
        /// </summary>
        public override void OnWizardPageCanceled(object sender, EventArgs e)
        {
            try 
            {
                base.OnWizardPageCanceled(sender,e);

                WizardPageEventArgs args = e as WizardPageEventArgs;
                if (args != null)
                {
                    if (args.Wizard is WizardForm)
                    {
                        // lösche zwischengespeichertes CollaborationModel
                        this.newCollaborationWizard = null;
                    }
                    if (args.Wizard is ImportWizardForm)
                    {
                        this.importCollaborationWizard = null;
                    }
                }
            }
            catch (SEHException sehex)
            {
                // SEHException is caught before the general Exception handler, which the compiler
                // requires for the more specific type. Socket errors raised while logging are
                // swallowed; any other logging error leaves the handler.
                try 
                {
                    snapin.LogManager.Append(LogLevel.Error, sehex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                {}
            }
            catch (Exception ex)
            {
                try 
                {
                    snapin.LogManager.Append(LogLevel.Error, ex, "Error in canceling the wizard", "Wizard");
                }
                catch (System.Net.Sockets.SocketException)
                {}
            }
        }
        
        

        /// <summary>
        /// Callback method called when a wizard has finished. The method adds the
        /// collaboration created or imported by the wizard as a subnode under the server node.
        /// </summary>
        /// <param name="sender">The object sending the message</param>
        /// <param name="e">Argument telling which type of wizard finished</param>
        public override void OnWizardPageClosed(object sender, EventArgs e)
        {
            WizardPageEventArgs wizArgs = e as WizardPageEventArgs;
            CollaborationNode node;
            CollaborationModel collaboration = null;

            if (wizArgs != null)
            {
                // if the new collaboration wizard was open
                if (wizArgs.Wizard is WizardForm && newCollaborationWizard != null)
                {
                    // The model is read before the field is cleared, and the as-cast gives null
                    // for a missing or mistyped entry, so a wizard closed without a result adds no
                    // node.
                    collaboration = newCollaborationWizard.Settings["CollaborationModel"] as CollaborationModel;
                    this.newCollaborationWizard = null;
                }

                // if the import collaboration wizard was open
                else if (wizArgs.Wizard is ImportWizardForm && this.importCollaborationWizard != null)
                {
                    collaboration = importCollaborationWizard.Settings["CollaborationModel"] as CollaborationModel;
                    this.importCollaborationWizard = null;
                }

                // works for both wizards 
                base.OnWizardPageClosed(sender, e);

                if (collaboration != null)
                {
                    node = new CollaborationNode(base.Snapin, collaboration);
                    node.OnDeleteEvent += new NodeNotificationHandler(node_OnDeleteEvent);
                    this.InsertItem(node);
                    // The new node is inserted into the tree before it is mapped, so a name
                    // already in the map makes Add throw after the insert.
                    sortedListCollaboration.Add(collaboration.Name, node);
                    // Reloads the state, which OnRefresh skips while forms for this node are still
                    // open.
                    OnRefresh();
                }
            }
        }
        
        /// <summary>
        /// Unlike the new-collaboration handler, it checks reachability first and checks for open
        /// forms only when it creates a wizard; a cached import wizard is shown again without that
        /// check.
        /// </summary>
        public void importCollaboration_Handler(Object item, BaseNode node)
        {
            if (!serverModel.CheckServer())
            {
                snapin.ShowMessageBox(
                    Resource_LostServerException_Text.GetString(), 
                    Resource_LostServerException_Caption.GetString(), 
                    LANSANIA.MMC.Library.MessageBoxButtons.OK, 
                    LANSANIA.MMC.Library.MessageBoxIcons.Warning);
                return;
            }

            if (this.importCollaborationWizard == null)
            {
                if (!snapin.CheckOpenForms(this)) return;

                this.importCollaborationWizard = new ImportWizardForm();
                this.importCollaborationWizard.Settings.Add("Node", this);
                this.importCollaborationWizard.Settings.Add("ServerModel", serverModel);
            }

            this.ShowWizard(this.importCollaborationWizard);
        }

        public event EventHandler OnCollaborationDelete
        {
            add
            {
                // The backing field is declared as an event, so the class itself can combine and
                // remove handlers on it directly.
                this.onCollaborationDelete = (EventHandler) Delegate.Combine(this.onCollaborationDelete, value);
            }

            remove
            {
                this.onCollaborationDelete = (EventHandler) Delegate.Remove(this.onCollaborationDelete, value);
            }
        }

        public event EventHandler OnServerConnectedEvent
        {
            add
            {
                this.onServerConnected = (EventHandler) Delegate.Combine(this.onServerConnected, value);
            }

            remove
            {
                this.onServerConnected = (EventHandler) Delegate.Remove(this.onServerConnected, value);
            }
        }

        public event EventHandler OnServerDisconnectedEvent
        {
            add
            {
                this.onServerDisconnected = (EventHandler) Delegate.Combine(this.onServerDisconnected, value);
            }

            remove
            {
                this.onServerDisconnected = (EventHandler) Delegate.Remove(this.onServerDisconnected, value);
            }
        }

        /// <summary>
        /// Lets the property pages stage their edits in the same collection that UpdateServerConfig
        /// sends.
        /// </summary>
        internal NameValueCollection ServerInfoUpdates
        {
            get
            {
                return this.serverInfoUpdates;
            }
        }

        public RemoteServerConfig RemoteServerConfig
        {
            get
            {
                return this.remoteServerConfig;
            }
        }

        public ServerModel ServerModel
        {
            get
            {
                return this.serverModel;
            }
        }

        public bool LocalAIS
        {
            get
            {
                String serverName = this.remoteServerConfig.ServerName.ToLower();
                return ("localhost".Equals(serverName) || 
                        "127.0.0.1".Equals(serverName) || 
                        Environment.MachineName.ToLower().Equals(serverName));
            }
        }
        
        #region IDetailPropertyPage Members
        String IDetailPropertyPage.Description
        {
            get 
            {
                // The getter reads the live server info while the setter only stages a value, so
                // an edit shows here only after UpdateServerConfig has run.
                return this.serverModel.ServerInfo.Description;
            }
            set 
            {
                // NameValueCollection.Add appends another value to an existing key, so the old
                // value is removed first to keep exactly one per key.
                this.serverInfoUpdates.Remove("Description");
                this.serverInfoUpdates.Add("Description", value);
            }
        }

        DateTime IDetailPropertyPage.DateCreated
        {
            get 
            {
                // The server's stored times go through CommonHelpers.ToLocalTime before the detail
                // page shows them.
                return CommonHelpers.ToLocalTime(this.serverModel.ServerInfo.DateCreated);
            }
        }

        DateTime IDetailPropertyPage.LastUpdated
        {
            get 
            {
                return CommonHelpers.ToLocalTime(this.serverModel.ServerInfo.DateModified);
            }
        }

        bool IDetailPropertyPage.DisplayNameUpdateable
        {
            get 
            {
                // This applies to the detail page only; IDefaultPage answers its own two flags
                // with false.
                return true;
            }
        }

        #endregion

        #region IDefaultPage Members
        Image IDefaultPage.PageImage
        {
            get { return BrandingResource_Image_AIS_Medium.GetImage(); }
        }

        String IDefaultPage.Name
        {
            get {
                // The mapping is crossed as it stands: Name reads ServerInfo.DisplayName and
                // stages under "DisplayName".
                return this.serverModel.ServerInfo.DisplayName;
            }
            set {
                this.serverInfoUpdates.Remove("DisplayName");
                this.serverInfoUpdates.Add("DisplayName", value);
            }
        }

        String IDefaultPage.DisplayName
        {
            get {
                // DisplayName reads ServerInfo.Name and stages under "Name"; after an update,
                // ServerInfo.Name becomes the config's DisplayName and so the tree caption.
                return serverModel.ServerInfo.Name;
            }
            set {
                this.serverInfoUpdates.Remove("Name");
                this.serverInfoUpdates.Add("Name", value);
            }
        }

        bool IDefaultPage.NameUpdateable
        {
            get { return false;  }
        }

        bool IDefaultPage.DisplayNameUpdateable
        {
            get { return false;  }
        }
        #endregion
        #region IHelpNode Members
        String IHelpNode.HelpFile
        {
            get { return this.Snapin.HelpFile; }
        }

        String IHelpNode.HelpLink
        {
            get { return Resource_HelpFile_ServerNode_PropertyPage.GetString(); }
        }
        #endregion

        #region Property Pages
        /// <summary>
        /// Called to create the individual property pages. Note only the first property page
        /// can return true as a response to the OnQueryWizardFinish message.
        /// </summary>
        protected override void CreateRuntimePropertyPages()
        {
            // set help file
            propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
            // The help settings are set before the pages are added, and the pages are added as
            // General, Extended and Details in that order.
            propertySheet.HelpLink = ((IHelpNode)this).HelpLink;

            // default page
            AddPropertyPage(Resource_PropertyPage_General_Caption.GetString(), typeof(ServerDefaultPage));

            // extended page
            AddPropertyPage(Resource_ServerNode_ExtendedPropertyPage_Caption.GetString(), typeof(ExtendedPage));

            // detail page
            AddPropertyPage(Resource_PropertyPage_Details_Caption.GetString(), typeof(DetailPage));
        }

        /// <summary>
        /// UpdateServerConfig throws ConnectionException when the server does not answer; this
        /// handler catches it, resets the node's state and shows the lost-server warning.
        /// </summary>
        public override void OnPropertyPageApplied(object sender, EventArgs e)
        {
            try 
            {
                this.UpdateServerConfig();
            }
            catch(LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException) 
            {
                SetState();
                snapin.ShowMessageBox(
                    Resource_LostServerException_Text.GetString(), 
                    Resource_LostServerException_Caption.GetString(), 
                    LANSANIA.MMC.Library.MessageBoxButtons.OK, 
                    LANSANIA.MMC.Library.MessageBoxIcons.Warning);
            }
        }


        public override void OnPropertyPageCanceled(object sender, EventArgs e)
        {
            try 
            {
                // The cancel and close wrappers use the same pattern: a ConnectionException from
                // the base becomes a state reset plus the lost-server warning.
                base.OnPropertyPageCanceled(sender,e);
            }
            catch(LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException) 
            {
                SetState();
                snapin.ShowMessageBox(
                    Resource_LostServerException_Text.GetString(), 
                    Resource_LostServerException_Caption.GetString(), 
                    LANSANIA.MMC.Library.MessageBoxButtons.OK, 
                    LANSANIA.MMC.Library.MessageBoxIcons.Warning);
            }
        }
        
        public override void OnPropertyPageClosed(object sender, EventArgs e)
        {
            try 
            {
                base.OnPropertyPageClosed(sender,e);
            }
            catch(LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException) 
            {
                SetState();
                snapin.ShowMessageBox(
                    Resource_LostServerException_Text.GetString(), 
                    Resource_LostServerException_Caption.GetString(), 
                    LANSANIA.MMC.Library.MessageBoxButtons.OK, 
                    LANSANIA.MMC.Library.MessageBoxIcons.Warning);
            }
        }

        /// <summary>
        /// Updates the server configuration.
        /// </summary>
        private void UpdateServerConfig()
        {
            //if the server is not reachable the method will throw an exception
            if (!serverModel.CheckServer()) 
                throw new LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.ConnectionException("AIS Server not available");

            // Sets the config back as the tag, sends the staged edits, copies the server's Name
            // into the config's DisplayName and reapplies the state. The staged edits are not
            // cleared here; CreatePropertySheet clears them next time.
            try
            {
                this.tag = this.remoteServerConfig;
                this.serverModel.Update(this.serverInfoUpdates);
                this.remoteServerConfig.DisplayName = this.serverModel.ServerInfo.Name;
                SetState();
            }
            catch (SynchronizationConflictException)
            {
                // On a conflict the edits are kept staged and the state is not reapplied.
                // Exceptions other than this one and ConnectionException pass through
                // OnPropertyPageApplied.
                this.Snapin.ShowMessageBox (
                    "The data you are attempting to modify was modified meanwhile and is currently out of date.\r\n" +
                    "To avoid inconsistencies, this data cannot be stored.",
                    "Configuration Mismatch",
                    LANSANIA.MMC.Library.MessageBoxButtons.OK,
                    LANSANIA.MMC.Library.MessageBoxIcons.Warning);
            }
        }
        #endregion

        #region OnPropertyPageThreadException
        protected override void OnPropertySheetThreadException(object sender, System.Threading.ThreadExceptionEventArgs t) 
        {
            // The base handling runs first, then the error box is shown.
            base.OnPropertySheetThreadException(sender, t);
            this.snapin.ShowMessageBox(
                Resource_GeneralNodeShowPropertiesExceptionWithReferenceToEventNode.GetString(),
                Resource_GeneralNodeShowPropertiesException_Caption.GetString(),
                LANSANIA.MMC.Library.MessageBoxButtons.OK,
                LANSANIA.MMC.Library.MessageBoxIcons.Error);
        }
        #endregion
        
        
        /// <summary>
        /// Overriden to ensure that the selected remote computer server name is valid before
        /// actually performing a create property sheet.
        /// </summary>
        protected override void CreatePropertySheet()
        {
            // remote server config is null only for new servers
            if (this.tag == null) 
            {
                // A node without a server opens the server wizard instead of a property sheet.
                this.StartServerWizard();
                return;
            }

            // Clearing the staged edits means each new sheet starts with none, so edits from a
            // cancelled sheet are never sent.
            this.serverInfoUpdates.Clear();
            try
            {
                base.CreatePropertySheet();
            }
            catch (Exception ex)
            {
                base.Snapin.LogManager.Append(ex, "Error on creating property sheet", "PropertySheet");
                snapin.ShowMessageBox(
                    Resource_GeneralNodeShowPropertiesExceptionWithReferenceToEventNode.GetString(),
                    Resource_GeneralNodeShowPropertiesException_Caption.GetString(),
                    LANSANIA.MMC.Library.MessageBoxButtons.OK,
                    LANSANIA.MMC.Library.MessageBoxIcons.Error);

                // Any failure is logged, shown to the user and passed on to the base class's error
                // notification with the original exception.
                base.OnPropertySheetActionErrorRaised(this, new PropertySheetActionErrorRaisedArgs(Resource_GeneralNodeShowPropertiesException.GetString(), ex));
            }
        }

        /// <summary>
        /// Called when the tree node determines whether properties of this object can be manipulated.
        /// Overriden to ensure that the server is currently running before committing a property sheet.
        /// </summary>
        /// <returns>True if properties can be manipulated, false otherwise</returns>
        protected override bool CanOpenPropertyPage()
        {
            // check if server is still running
            if (serverModel != null && !this.serverModel.CheckServer())
            {
                // A node with no model yet gets true; only a model whose server does not answer
                // blocks the sheet.
                snapin.ShowMessageBox(
                    Resource_LostServerException_Text.GetString(), 
                    Resource_LostServerException_Caption.GetString(), 
                    LANSANIA.MMC.Library.MessageBoxButtons.OK, 
                    LANSANIA.MMC.Library.MessageBoxIcons.Warning);
                return false;
            }
            return true;
        }
        #region serviceController Methods

        /// <summary>
        /// Start the AIS-Services
        /// </summary>
        private void StartIntegrationServices()
        {
            // Does nothing without a controller, and only a service in the Stopped state is
            // started; any other state, such as Paused or StartPending, is left as it is.
            if (this.serviceController != null)
            {
                this.serviceController.Refresh();
                if (this.serviceController.Status.Equals(ServiceControllerStatus.Stopped))
                {
                    try
                    {
                        this.serviceController.Start();
                    }
                    catch (Exception ex)
                    {
                        snapin.LogManager.Append(LogLevel.Error, ex, "Error on starting the service", "Service");
                        // The failure is logged and not rethrown; the controller is replaced with
                        // a new one for the same service name on this machine.
                        serviceController = new ServiceController("AIS2SrvSvc");
                    }
                }
            }
        }

        /// <summary>
        /// Stop the AIS-Services
        /// </summary>
        private void StopIntegrationServices()
        {
            if (this.serviceController != null)
            {
                this.serviceController.Refresh();
                // Any state other than Stopped, StopPending included, leads to a Stop request; a
                // refusal from the service is logged by the catch below and not rethrown.
                if (this.serviceController.Status != ServiceControllerStatus.Stopped)
                {
                    try
                    {
                        this.serviceController.Stop();
                    }
                    catch (Exception ex)
                    {
                        snapin.LogManager.Append(LogLevel.Error, ex, "Error on stopping the service", "Service");
                        serviceController = new ServiceController("AIS2SrvSvc");
                    }
                }
            }
        }
        #endregion

        #region event handling methods

        private void serverModel_OnServerConnectedEvent(object sender, EventArgs e)
        {
            // Relays the model's event with the model as sender, so subscribers of the node get
            // the same arguments.
            if (this.onServerConnected != null) this.onServerConnected(sender, e);
        }

        private void serverModel_OnServerDisconnectedEvent(object sender, EventArgs e)
        {
            // Same relay for disconnection; nothing is raised while nobody subscribes.
            if (this.onServerDisconnected != null) this.onServerDisconnected(sender, e);
        }
    
        #endregion
    }
}
