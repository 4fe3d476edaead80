/*
 * Represents one schedule as a node in an MMC snap-in. It builds the node's context menu (execute,
 * enable, disable, properties), picks its icons from the schedule's state and fills four
 * result-pane columns from the schedule info. It also opens the schedule's property sheet and
 * saves what is applied there. Most actions follow the same order: check the server connection,
 * check with Exists that the schedule is still in the collaboration, call the model or service,
 * then run SetIcons and SetExecuteHandler again. This keeps the icon and the menu state in line
 * with the schedule info that all members share through Model.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using LANSANIA.Adapter.Integration;
using LANSANIA.Diagnostics.Logging;
using LANSANIA.MMC.Library;
using LANSANIA.MMC.Library.Forms;
using static LANSANIA.MMC.Library.Forms.PropertySheet;
using LANSANIA.MMC.SnapIn.Configuration.Misc;
using LANSANIA.MMC.SnapIn.Configuration.Models;
using LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Common;
using LANSANIA.MMC.SnapIn.Configuration.PropertyPages.Schedule;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
using LANSANIA.Server.Definition.Models;

namespace LANSANIA.MMC.SnapIn.Configuration.Nodes
{
    /// <summary>
    /// Node for one schedule. Its explicit IDefaultPage, IDetailPropertyPage and IHelpNode members
    /// let the generic property pages read and write the schedule's names, description and dates
    /// through the node rather than through the model.
    /// </summary>
    public class ScheduleNode : BaseResultListNode, IDefaultPage, IDetailPropertyPage, IHelpNode
    {
        #region Attributes

        /// <summary>
        /// Collaboration passed to the constructor. The execute handler reaches the collaboration
        /// service through it and the CollaborationModel property exposes it. The other members go
        /// through Model.CollaborationModel instead.
        /// </summary>
        private CollaborationModel collaborationModel;

        /// <summary>
        /// Menu items are kept as fields so that SetExecuteHandler can change their grayed and
        /// enabled state each time the schedule changes.
        /// </summary>
        private Library.MenuItem executeSchedule;
        private Library.MenuItem enableSchedule;
        private Library.MenuItem disableSchedule;
        private Library.MenuItem menuBreak;
        private Library.MenuItem scheduleProperties;

        /// <summary>
        /// Component type name that Initialize passes to the import/export helper.
        /// </summary>
        private string componentTypeName;

        #endregion

        /// <summary>
        /// The base constructor stores scheduleModel as the node's model, and the Model property
        /// later casts it back.
        /// </summary>
        public ScheduleNode(SnapinBase snapin, CollaborationModel collaborationModel, ScheduleModel scheduleModel)
            : base(snapin, scheduleModel)
        {
            this.collaborationModel = collaborationModel;

            // Turns on run-time property pages; this class fills them in
            // CreateRuntimePropertyPages.
            supportRunTimePropertyPages = true;
            // Runs last, so the collaboration field and the base model are both set before
            // Initialize reads them.
            Initialize();
        }

        /// <summary>
        /// Sets up the display name, icons, menu items and help file from the current schedule
        /// info. Menu items are added in this order: execute, separator, enable, disable,
        /// properties.
        /// </summary>
        public override void Initialize()
        {
            displayName = Model.ScheduleInfo.DisplayName;
            componentTypeName = "Schedules";

            ImportExportNodeHelper importExportHelper = new ImportExportNodeHelper(this, Model, Snapin, componentTypeName);

            // InitializeIcons must run before SetIcons, because SetIcons reads the icon properties
            // that InitializeIcons assigns.
            InitializeIcons();
            SetIcons();

            executeSchedule = new Library.MenuItem(Resource_ScheduleNode_Execute.GetString(),
                                                       Resource_ScheduleNode_ExecuteSchedule_Hint.GetString());
            executeSchedule.Handler += executeSchedule_Handler;
            AddTopMenuItem(executeSchedule);

            // An item with empty text marked as a separator, which divides the execute item from
            // the enable and disable items.
            menuBreak = new Library.MenuItem("", "");
            menuBreak.Separator = true;
            AddTopMenuItem(menuBreak);

            enableSchedule = new Library.MenuItem(Resource_ScheduleNode_Enable.GetString(),
                                                      Resource_ScheduleNode_EnableSchedule_Hint.GetString());
            enableSchedule.Handler += enableSchedule_Handler;
            AddTopMenuItem(enableSchedule);

            disableSchedule = new Library.MenuItem(Resource_ScheduleNode_DisableSchedule.GetString(),
                                                       Resource_ScheduleNode_DisableSchedule_Hint.GetString());
            disableSchedule.Handler += disableSchedule_Handler;
            AddTopMenuItem(disableSchedule);

            // Must come after the execute, enable and disable items are created, because
            // SetExecuteHandler dereferences all three.
            SetExecuteHandler();

            scheduleProperties = new Library.MenuItem(Resource_Properties.GetString(),
                                                          Resource_Properties_Hint.GetString());
            scheduleProperties.Handler += scheduleProperties_Handler;
            AddTopMenuItem(scheduleProperties);

            // Adds a verb flag with a bitwise OR, so the verbs that are already set stay set.
            MMC_Verbs |= 8u;

            helpFile = Resource_HelpFile_SchedulesNode.GetString();
        }

        /// <summary>
        /// Typed view of the base model. The "as" cast yields null if the base model is not a
        /// ScheduleModel, and the members of this class use the result without a null check.
        /// </summary>
        public ScheduleModel Model
        {
            get { return base.Model as ScheduleModel; }
            set { base.Model = value; }
        }

        #region Icons, Result pane columns

        #region Icons

        /// <summary>
        /// Icons for schedules whose recurrence is Manual. SetIcons chooses them ahead of the
        /// enabled and disabled states.
        /// </summary>
        private Icons manualOpenIcon;

        protected Icons ManualOpenIcon
        {
            get { return manualOpenIcon; }
            set { manualOpenIcon = value; }
        }

        private Icons manualClosedIcon;

        protected Icons ManualClosedIcon
        {
            get { return manualClosedIcon; }
            set { manualClosedIcon = value; }
        }

        private Icons manualResultIcon;

        protected Icons ManualResultIcon
        {
            get { return manualResultIcon; }
            set { manualResultIcon = value; }
        }

        /// <summary>
        /// Gives each state a single icon that is used for the open, closed and result images
        /// alike.
        /// </summary>
        private void InitializeIcons()
        {
            DisabledOpenIcon = Icons.EntityIdentity_Disabled;
            DisabledClosedIcon = Icons.EntityIdentity_Disabled;
            DisabledResultIcon = Icons.EntityIdentity_Disabled;

            NotConfiguredOpenIcon = Icons.Services_NotConfigured;
            NotConfiguredClosedIcon = Icons.Services_NotConfigured;
            NotConfiguredResultIcon = Icons.Services_NotConfigured;

            DefaultOpenIcon = Icons.Schedules_Closed;
            DefaultClosedIcon = Icons.Schedules_Closed;
            DefaultResultIcon = Icons.Schedules_Closed;

            ManualOpenIcon = Icons.Schedules_Manual;
            ManualClosedIcon = Icons.Schedules_Manual;
            ManualResultIcon = Icons.Schedules_Manual;
        }

        /// <summary>
        /// Picks the image indexes by precedence. Not referencing or not configured wins first,
        /// then Manual recurrence, then Enabled, then not enabled. For example, a configured,
        /// referencing, non-manual schedule with Enabled false gets index 40 for all three images.
        /// </summary>
        protected override void SetIcons()
        {
            // Reads IsReferencing and IsConfigured on the model itself, not on ScheduleInfo.
            if (!Model.IsReferencing || !Model.IsConfigured)
            {
                OpenImageIndex = (int)NotConfiguredOpenIcon;
                ClosedImageIndex = (int)NotConfiguredClosedIcon;
                ResultImageIndex = (int)NotConfiguredResultIcon;
            }
            else if (Model.ScheduleInfo.Recurrence == ScheduleRecurrence.Manual)
            {
                OpenImageIndex = (int)ManualOpenIcon;
                ClosedImageIndex = (int)ManualClosedIcon;
                ResultImageIndex = (int)ManualResultIcon;
            }
            else if (Model.ScheduleInfo.Enabled)
            {
                // An enabled schedule shows the closed icon in its open state as well.
                OpenImageIndex = (int)DefaultClosedIcon;
                ClosedImageIndex = (int)DefaultClosedIcon;
                ResultImageIndex = (int)DefaultResultIcon;
            }
            else if (!Model.ScheduleInfo.Enabled)
            {
                // A raw image index is used here rather than an Icons member.
                OpenImageIndex = 40;
                ClosedImageIndex = 40;
                ResultImageIndex = 40;
            }
            else
            {
                OpenImageIndex = (int)DefaultOpenIcon;
                ClosedImageIndex = (int)DefaultClosedIcon;
                ResultImageIndex = (int)DefaultResultIcon;
            }

            // Called after the indexes are set, so the refresh works with the new values.
            RefreshItem();
        }

        /// <summary>
        /// The first two checks cannot both be true, and the third covers Manual. Together they put
        /// each schedule in exactly one case. A non-manual schedule can only be switched to the
        /// opposite of its current Enabled state, and a manual schedule can be neither enabled nor
        /// disabled. Grayed and Enabled are always set as opposites.
        /// </summary>
        private void SetExecuteHandler()
        {
            if (Model.ScheduleInfo.Recurrence != ScheduleRecurrence.Manual && !Model.ScheduleInfo.Enabled)
            {
                enableSchedule.Grayed = false;
                enableSchedule.Enabled = true;
                disableSchedule.Grayed = true;
                disableSchedule.Enabled = false;
            }
            if (Model.ScheduleInfo.Recurrence != ScheduleRecurrence.Manual && Model.ScheduleInfo.Enabled)
            {
                enableSchedule.Grayed = true;
                enableSchedule.Enabled = false;
                disableSchedule.Grayed = false;
                disableSchedule.Enabled = true;
            }
            if (Model.ScheduleInfo.Recurrence == ScheduleRecurrence.Manual)
            {
                enableSchedule.Grayed = true;
                enableSchedule.Enabled = false;
                disableSchedule.Grayed = true;
                disableSchedule.Enabled = false;
            }

            // Execute depends only on ScheduleInfo.IsReferencing, whatever the recurrence or the
            // Enabled flag.
            executeSchedule.Grayed = !Model.ScheduleInfo.IsReferencing;
            executeSchedule.Enabled = Model.ScheduleInfo.IsReferencing;
        }

        #endregion

        /// <summary>
        /// Columns 0 to 3 are name, last execution, result and next execution; any other column
        /// goes to the base. Times are converted to local time and formatted with the default
        /// DateTime.ToString().
        /// </summary>
        protected override string GetResultPaneName(int column)
        {

            switch (column)
            {
                case 0:
                    return Model.ScheduleInfo.DisplayName;

                case 1:
                    // DateTime.MinValue marks a schedule that has never run, so the "Never" text
                    // is shown instead of a date.
                    if (Model.ScheduleInfo.LastExecution != DateTime.MinValue)
                    {
                        DateTime lastExecuted = CommonHelpers.ToLocalTime(Model.ScheduleInfo.LastExecution);
                        return lastExecuted.ToString();
                    }
                    else
                        return Resource_Never.GetString();

                case 2:
                    // The total passed to the format is executed plus not-executed. Failed
                    // processes are not added to it. For example, 3 executed, 2 not executed and 0
                    // failed gives the arguments "3" and "5" for the no-failure text. With 1
                    // failed, the failure text gets "3", "5" and "1".
                    if (Model.ScheduleInfo.ExecutionResult != ScheduleExecutionResult.NoExecution)
                    {
                        if (Model.ScheduleInfo.ProcessesFailed == 0)
                        {
                            return Resource_SchedulesNode_ExecutionResult_NoFailed.GetString(
                                Model.ScheduleInfo.ProcessesExecuted.ToString(),
                                (Model.ScheduleInfo.ProcessesExecuted + Model.ScheduleInfo.ProcessesNotExecuted).ToString());
                        }
                        else
                        {
                            return Resource_SchedulesNode_ExecutionResult_Failed.GetString(
                                Model.ScheduleInfo.ProcessesExecuted.ToString(),
                                (Model.ScheduleInfo.ProcessesExecuted + Model.ScheduleInfo.ProcessesNotExecuted).ToString(),
                                Model.ScheduleInfo.ProcessesFailed.ToString());
                        }
                    }
                    else
                        return string.Empty;

                case 3:
                    // The fallback text when NextExecution is DateTime.MinValue depends on
                    // recurrence. A manual schedule shows the "not scheduled" text and any other
                    // schedule shows the "disabled" text.
                    if (Model.ScheduleInfo.Recurrence == ScheduleRecurrence.Manual)
                    {
                        if (Model.ScheduleInfo.NextExecution != DateTime.MinValue)
                        {
                            DateTime nextExecution = CommonHelpers.ToLocalTime(Model.ScheduleInfo.NextExecution);
                            return nextExecution.ToString();
                        }
                        else
                            return Resource_ScheduleNode_NotScheduled.GetString();
                    }
                    else
                    {
                        if (Model.ScheduleInfo.NextExecution != DateTime.MinValue)
                            return CommonHelpers.ToLocalTime(Model.ScheduleInfo.NextExecution).ToString();
                        else
                            return Resource_ScheduleNode_Disabled.GetString();
                    }

                default:
                    return base.GetResultPaneName(column);
            }
        }

        #endregion

        #region BaseNode Events

        /// <summary>
        /// Opens the property pages and forwards to the base only if the schedule still exists.
        /// Otherwise Exists has already informed the user and refreshed the parent.
        /// </summary>
        public override void OnDblClick()
        {
            if (Exists())
            {
                ShowPropertyPages();

                base.OnDblClick();
            }
        }

        /// <summary>
        /// Checks in this order: server reachable, schedule still present, delete rights, user
        /// confirmation. The first three exit early with their own message.
        /// </summary>
        public override void OnDelete()
        {
            if (!Model.CollaborationModel.ServerModel.CheckServer())
            {
                Snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(),
                                      Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            if (!Exists())
                return;

            if (!Model.CanDelete(false))
            {
                Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
                                      Resource_GrantedRights_Insufficient_Caption.GetString(), Library.MessageBoxButtons.OK,
                                      MessageBoxIcons.Information);
                return;
            }

            // The null check on the collaboration service short-circuits, so the confirmation
            // question is asked only when the service is present.
            if (Model.CollaborationModel.CollaborationServiceIsNotNull() &&
                snapin.ShowMessageBox(
                    Resource_ScheduleNode_Delete_Question.GetString(Model.ScheduleInfo.DisplayName),
                    Resource_ScheduleNode_Delete_Caption.GetString(),
                    Library.MessageBoxButtons.YesNo, MessageBoxIcons.Warning).Equals(DialogResult.Yes))
            {
                try
                {
                    // DeleteItem runs only after the model delete returns. Any exception leaves
                    // the node in place and shows the "schedule is running" message.
                    Model.DeleteScheduleInfo();

                    DeleteItem();
                }
                catch (Exception)
                {
                    snapin.ShowMessageBox(Resource_ScheduleNode_Delete_IsRunning.GetString(),
                                          Resource_ScheduleNode_Delete_IsRunning_Caption.GetString(), Library.MessageBoxButtons.OK,
                                          MessageBoxIcons.Warning);
                }
            }

            // Reached when the user declines, after a successful delete and after a failed one,
            // but not after the early returns above.
            base.OnDelete();
        }

        /// <summary>
        /// Looks the schedule up by Name in the collaboration's schedule infos. When the lookup
        /// gives null, it shows a message, logs the name at Info level, refreshes and selects the
        /// parent if there is one, and returns false. Callers stop their action on false.
        /// </summary>
        private bool Exists()
        {
            string scheduleInfoName = Model.ScheduleInfo.Name;
            if (Model.CollaborationModel.CollaborationInfo.ScheduleInfos[scheduleInfoName] == null)
            {
                snapin.ShowMessageBox(Resource_GeneralNodeExistsException.GetString(), Resource_GeneralNodeExistsException_Caption.GetString());

                Model.LogManager.Append(LogLevel.Info, Resource_GeneralNodeExistsException.GetString() + " :" + scheduleInfoName);

                if (ParentNode != null)
                {
                    ParentNode.OnRefresh();
                    ParentNode.Select();
                }

                return false;
            }

            return true;
        }

        #endregion

        #region IHelpNode Members

        /// <summary>
        /// Help link used for the property sheet; CreateRuntimePropertyPages reads it.
        /// </summary>
        string IHelpNode.HelpLink
        {
            get { return Resource_HelpFile_ScheduleNode_PropertyPage.GetString(); }
        }

        #endregion

        #region IDefaultPage Members

        System.Drawing.Image IDefaultPage.PageImage
        {
            get { return Resource_Image_Schedule_Medium.GetImage(); }
        }

        /// <summary>
        /// The setters write straight into ScheduleInfo. The values reach the model's update only
        /// when OnPropertyPageApplied calls UpdateScheduleInfo.
        /// </summary>
        string IDefaultPage.Name
        {
            get { return Model.ScheduleInfo.Name; }
            set { Model.ScheduleInfo.Name = value; }
        }

        string IDefaultPage.DisplayName
        {
            get { return Model.ScheduleInfo.DisplayName; }
            set { Model.ScheduleInfo.DisplayName = value; }
        }

        /// <summary>
        /// The internal name is fixed, while the display name can be edited.
        /// </summary>
        bool IDefaultPage.NameUpdateable
        {
            get { return false; }
        }

        bool IDefaultPage.DisplayNameUpdateable
        {
            get { return true; }
        }

        #endregion

        #region IDetailPropertyPage Members

        string IDetailPropertyPage.Description
        {
            get { return Model.ScheduleInfo.Description; }
            set { Model.ScheduleInfo.Description = value; }
        }

        /// <summary>
        /// Stored creation and modification times are shown converted to local time. These members
        /// have no setters.
        /// </summary>
        DateTime IDetailPropertyPage.DateCreated
        {
            get { return CommonHelpers.ToLocalTime(Model.ScheduleInfo.DateCreated); }
        }

        DateTime IDetailPropertyPage.LastUpdated
        {
            get { return CommonHelpers.ToLocalTime(Model.ScheduleInfo.DateModified); }
        }

        bool IDetailPropertyPage.DisplayNameUpdateable
        {
            get { return true; }
        }

        #endregion

        #region StartConfiguration

        /// <summary>
        /// Sets pageType before ShowPropertyPages, so that call sees SchedulePage as the requested
        /// page.
        /// </summary>
        public void StartConfiguration()
        {
            pageType = typeof(SchedulePage);
            ShowPropertyPages();
        }

        #endregion

        #region IDefaultPage Members

        /// <summary>
        /// Allows the sheet only when the server answers and the model grants update rights. The
        /// rights message here passes no icon, unlike the other messages.
        /// </summary>
        protected override bool CanOpenPropertyPage()
        {
            if (!Model.CollaborationModel.ServerModel.CheckServer())
            {
                Snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(),
                                      Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return false;
            }

            if (Model.CanUpdate(false))
                return true;

            Snapin.ShowMessageBox(Resource_GrantedRights_Insufficient.GetString(),
                                  Resource_GrantedRights_Insufficient_Caption.GetString(), Library.MessageBoxButtons.OK);
            return false;
        }

        #endregion

        #region PropertySheet Conpart

        /// <summary>
        /// Takes the help file and help link through the IHelpNode interface. The model is shared
        /// with the pages under the "ScheduleModel" key. Pages are added as General, Processes,
        /// Schedule, Details.
        /// </summary>
        protected override void CreateRuntimePropertyPages()
        {
            propertySheet.HelpFile = ((IHelpNode)this).HelpFile;
            propertySheet.HelpLink = ((IHelpNode)this).HelpLink;

            propertySheet.Settings.Add("ScheduleModel", Model);

            AddPropertyPage(Resource_PropertyPage_General_Caption.GetString(), typeof(DefaultPage));
            AddPropertyPage(Resource_PropertyPage_Processes_Caption.GetString(), typeof(ProcessesPage));
            AddPropertyPage(Resource_PropertyPage_Schedule_Caption.GetString(), typeof(SchedulePage));
            AddPropertyPage(Resource_PropertyPage_Details_Caption.GetString(), typeof(DetailPage));
        }

        /// <summary>
        /// Saves the applied changes and turns each model exception into a different outcome. A
        /// synchronization conflict closes the sheet and shows a warning, then the method carries
        /// on. Naming, license and configuration conflicts are rethrown as property-sheet
        /// exceptions, which skips the refresh and the base call. A connection failure shows a
        /// warning and carries on.
        /// </summary>
        public override void OnPropertyPageApplied(Object sender, EventArgs e)
        {
            try
            {
                Model.UpdateScheduleInfo();
            }
            catch (SynchronizationConflictException)
            {
                propertySheet.Close();
                snapin.ShowMessageBox(Resource_SyncConflictException.GetString(), Resource_SyncConflictException_Caption.GetString(),
                                      Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (NamingConflictException)
            {
                throw new PropertySheetException(Resource_NamingConflictException.GetString());
            }
            catch (LANSANIA.MMC.SnapIn.Configuration.Models.Exceptions.LicenseException ex)
            {
                throw new PropertySheetException(ex.Message); 
            }
            catch (ConfigurationException)
            {
                throw new PropertySheetMessageException(Resource_ConfigurationException.GetString());
            }
            catch (ConnectionException)
            {
                string serverLostExceptionText = Resource_LostServerException_Text.GetString();
                // If the server answers again after the connection failure, a different
                // lost-server text is used in place of the default one.
                if (Model.CollaborationModel.ServerModel.CheckServer())
                {
                    serverLostExceptionText = Resource_LostServerExceptionCloseMMC_Text.GetString();
                } 
                
                snapin.ShowMessageBox(serverLostExceptionText, Resource_LostServerException_Caption.GetString(), 
                    Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }

            // Reread after the update so that a new display name from the General page appears on
            // the node, together with fresh icons and menu state.
            displayName = Model.ScheduleInfo.DisplayName;
            SetIcons();
            SetExecuteHandler();

            base.OnPropertyPageApplied(sender, e);
        }

        /// <summary>
        /// After the base close, walks up while the current node's parent is a SchedulesNode and
        /// refreshes the node where the walk stops. For example, with parent A whose own parent is
        /// not a SchedulesNode, A is refreshed. If A's parent C is a SchedulesNode, the walk moves
        /// to C and continues from there. ParentNode is used without a null check.
        /// </summary>
        public override void OnPropertyPageClosed(object sender, EventArgs e)
        {
            try
            {
                base.OnPropertyPageClosed(sender, e);

                //Send refresh to ScheduleNodes
                BaseNode Parent = ParentNode;
                while (Parent.ParentNode is SchedulesNode)
                {
                    Parent = Parent.ParentNode;
                }
                Parent.OnRefresh();
            }
            catch (ConnectionException)
            {
                string serverLostExceptionText = Resource_LostServerException_Text.GetString();
                if (Model.CollaborationModel.ServerModel.CheckServer())
                {
                    serverLostExceptionText = Resource_LostServerExceptionCloseMMC_Text.GetString();
                }

                snapin.ShowMessageBox(serverLostExceptionText, Resource_LostServerException_Caption.GetString(),
                    Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
        }

        #endregion

        #region MenuItem Handlers

        /// <summary>
        /// Opens the property pages from the menu, but only if the schedule still exists.
        /// </summary>
        private void scheduleProperties_Handler(Object item, BaseNode node)
        {
            if (Exists())
                ShowPropertyPages();
        }

        /// <summary>
        /// Sets Enabled on the local schedule info first, then sends the update. SetIcons and
        /// SetExecuteHandler then run whether or not the update succeeded, and they read the
        /// locally set flag. Exceptions other than the two caught here propagate and skip the
        /// refresh.
        /// </summary>
        private void enableSchedule_Handler(Object item, BaseNode node)
        {
            if (!Model.CollaborationModel.ServerModel.CheckServer())
            {
                snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(),
                                      Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            if (!Exists())
                return;

            Model.ScheduleInfo.Enabled = true;
            try
            {
                Model.UpdateScheduleInfo();
            }
            catch (SynchronizationConflictException)
            {
                snapin.ShowMessageBox(Resource_SyncConflictException.GetString(), Resource_SyncConflictException_Caption.GetString(),
                                      Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (ConfigurationException)
            {
                this.snapin.ShowMessageBox(Resource_ConfigurationException.GetString(), Resource_ConfigurationException_Caption.GetString(),
                                           Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }

            SetIcons();
            SetExecuteHandler();
        }

        /// <summary>
        /// Asks the collaboration service to run the schedule by name, going through the
        /// constructor's collaboration model rather than Model. Server-side conflict and
        /// configuration exceptions get their own messages. Any other exception gets the
        /// configuration message, so icons and menu are always refreshed afterwards.
        /// </summary>
        private void executeSchedule_Handler(Object item, BaseNode node)
        {
            if (!Model.CollaborationModel.ServerModel.CheckServer())
            {
                snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(),
                                      Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            if (!Exists())
                return;

            try
            {
                collaborationModel.CollaborationService.ScheduleInfoServices.ExecuteScheduleInfo(Model.ScheduleInfo.Name);
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException)
            {
                this.snapin.ShowMessageBox(Resource_SyncConflictException.GetString(), Resource_SyncConflictException_Caption.GetString(),
                                           Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.ConfigurationException)
            {
                this.snapin.ShowMessageBox(Resource_ConfigurationException.GetString(), Resource_ConfigurationException_Caption.GetString(),
                                           Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (Exception)
            {
                this.snapin.ShowMessageBox(Resource_ConfigurationException.GetString(), Resource_ConfigurationException_Caption.GetString(),
                                           Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }

            SetIcons();
            SetExecuteHandler();
        }

        /// <summary>
        /// Calls BreakSchedule on the model after the server check. Only server-side
        /// synchronization and configuration exceptions are caught here; those get a message and
        /// the icons and menu are then refreshed.
        /// </summary>
        private void disableSchedule_Handler(Object item, BaseNode node)
        {
            if (!Model.CollaborationModel.ServerModel.CheckServer())
            {
                snapin.ShowMessageBox(Resource_LostServerException_Text.GetString(), Resource_LostServerException_Caption.GetString(),
                                      Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
                return;
            }

            try
            {
                Model.BreakSchedule();
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.SynchronizationConflictException)
            {
                this.snapin.ShowMessageBox(Resource_SyncConflictException.GetString(), Resource_SyncConflictException_Caption.GetString(),
                                           Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }
            catch (LANSANIA.Server.Definition.Services.Exceptions.ConfigurationException)
            {
                this.snapin.ShowMessageBox(Resource_ConfigurationException.GetString(), Resource_ConfigurationException_Caption.GetString(),
                                           Library.MessageBoxButtons.OK, MessageBoxIcons.Warning);
            }

            SetIcons();
            SetExecuteHandler();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Exposes the collaboration model given to the constructor.
        /// </summary>
        public LANSANIA.MMC.SnapIn.Configuration.Models.CollaborationModel CollaborationModel
        {
            get { return collaborationModel; }
        }

        #region Events

        /// <summary>
        /// The base handler runs first, then the exception is written to the collaboration's event
        /// log as an error.
        /// </summary>
        protected override void OnPropertySheetThreadException(object sender, ThreadExceptionEventArgs t)
        {
            base.OnPropertySheetThreadException(sender, t);

            this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error,
                "Unexpected error occured in property sheet.", t.Exception);
        }

        /// <summary>
        /// The base handler runs first, then the error's message and exception are written to the
        /// collaboration's event log.
        /// </summary>
        protected override void OnPropertySheetActionErrorRaised(object sender, PropertySheetActionErrorRaisedArgs e)
        {
            base.OnPropertySheetActionErrorRaised(sender, e);

            this.Model.CollaborationModel.AppendEventLog(LogEntryType.Error,
                e.Message, e.Exception);
        }

        #endregion

        #endregion
    }
}
