/*
 * Wraps individual string-resource keys in small classes, so callers fetch a text by choosing a
 * type instead of spelling out the key. Every class implements IStringResource, holds no fields
 * and forwards one fixed key to CommonResourceFormatter.GetString through three members: a static
 * GetString for direct calls, a parameterless GetResource, and a GetResource taking a params array
 * that falls back to the key-only call when the array itself is null. Three classes (the two
 * delete questions and the property sheet caption) have a static GetString(object) in place of the
 * parameterless one; it packs that value into a one-element array before forwarding. No class
 * calls another and none keeps state, so no call order is required. The key literal repeated
 * inside each class is what ties it to its entry.
 */
using System;
using System.Resources;
using System.ComponentModel;
using LANSANIA.MMC.SnapIn.Configuration.Resources;
namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    /// <summary>
    /// Class names follow the key with dots turned into underscores, so
    /// PredefinedMethod.Delete.Question becomes Resource_PredefinedMethod_Delete_Question. The key
    /// is written out separately in each member below, and all of those literals must be changed
    /// together if the key is renamed.
    /// </summary>
    internal class Resource_PredefinedMethod_Delete_Question : IStringResource {
        
        /// <summary>
        /// Takes exactly one argument, unlike the params overload. Because arg0 is typed object, an
        /// object[] passed here becomes the single element rather than being spread. For example,
        /// GetString("Invoice") forwards the key together with {"Invoice"}.
        /// </summary>
        public static string GetString(object arg0) {
            // The key sits in a local here, but it is not shared with the instance methods. It
            // matches their literals only because the same text is written in each place.
            string key = "PredefinedMethod.Delete.Question";
            // A new array is built on every call. A null arg0 still gives a length-1 array {null},
            // so this method always uses the two-argument formatter call and never the key-only
            // one.
            object[] args = new object[1];
            args[0] = arg0;
            return CommonResourceFormatter.GetString(key, args);
        }
        /// <summary>
        /// A call written as GetResource() binds here rather than to the params overload, because
        /// C# prefers the candidate that needs no expanded form. As a result, no empty array is
        /// created.
        /// </summary>
        public string GetResource() {
            return CommonResourceFormatter.GetString("PredefinedMethod.Delete.Question");
        }
        /// <summary>
        /// Reached by GetResource(a, b, ...), by passing an explicit object[], or by passing an
        /// explicit null array.
        /// </summary>
        public string GetResource(params object[] args) {
            // Only a null array reference takes the key-only path. GetResource(new object[0])
            // passes the empty array on, and GetResource((object)null) arrives as {null} and goes
            // on as well.
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PredefinedMethod.Delete.Question");
            }
            else {
                return CommonResourceFormatter.GetString("PredefinedMethod.Delete.Question", args);
            }
        }
    }
    
    /// <summary>
    /// Single-word key with no dotted prefix. Like most classes here, it offers only a
    /// parameterless static GetString, so formatting arguments can be supplied only through the
    /// instance GetResource(params).
    /// </summary>
    internal class Resource_Process : IStringResource {
        
        /// <summary>
        /// Calls the key-only overload directly, so no argument array is allocated.
        /// </summary>
        public static string GetString() {
            return CommonResourceFormatter.GetString("Process");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("Process");
        }
        /// <summary>
        /// Arguments are forwarded unchanged. Nothing here checks their count or types against the
        /// text stored under the key.
        /// </summary>
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Process");
            }
            else {
                return CommonResourceFormatter.GetString("Process", args);
            }
        }
    }
    
    /// <summary>
    /// This key differs from Resource_Process's only by the trailing s. They are separate entries,
    /// so using one class in place of the other swaps the text.
    /// </summary>
    internal class Resource_Processes : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Processes");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("Processes");
        }
        /// <summary>
        /// With a null array this gives the same call as GetResource(), so both instance methods
        /// agree for that input.
        /// </summary>
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Processes");
            }
            else {
                return CommonResourceFormatter.GetString("Processes", args);
            }
        }
    }
    
    /// <summary>
    /// First of the ProcessesNode.ColumnHeader keys. They share a prefix, but each class forwards
    /// only its own full key, so adding or removing a column header means adding or removing a
    /// whole class.
    /// </summary>
    internal class Resource_ProcessesNode_ColumnHeader_Description : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Description");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Description");
        }
        /// <summary>
        /// When args is null this makes exactly the call GetResource() makes, so the two instance
        /// methods give the same result for that input.
        /// </summary>
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Description");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Description", args);
            }
        }
    }
    
    /// <summary>
    /// Longest of the column-header keys. The literal is repeated in three members, and a typo in
    /// any one makes that member ask for a different key than the other two.
    /// </summary>
    internal class Resource_ProcessesNode_ColumnHeader_ExposeViaWebService : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.ExposeViaWebService");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.ExposeViaWebService");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.ExposeViaWebService");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.ExposeViaWebService", args);
            }
        }
    }
    
    /// <summary>
    /// This key is a prefix of LastRunState's key, but each class passes its whole literal, so as
    /// far as this code goes they are distinct keys.
    /// </summary>
    internal class Resource_ProcessesNode_ColumnHeader_LastRun : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.LastRun");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.LastRun");
        }
        /// <summary>
        /// For example, GetResource(3) becomes args = {3} through params expansion and goes to the
        /// two-argument call.
        /// </summary>
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.LastRun");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.LastRun", args);
            }
        }
    }
    
    /// <summary>
    /// Same three-member pattern, with the LastRunState key in every literal.
    /// </summary>
    internal class Resource_ProcessesNode_ColumnHeader_LastRunState : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.LastRunState");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.LastRunState");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.LastRunState");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.LastRunState", args);
            }
        }
    }
    
    /// <summary>
    /// Another example of the naming rule: ProcessesNode.ColumnHeader.Name maps to this class name.
    /// Resource_PropertyPage_IntegrationMethodPage_Name further down carries a different key
    /// despite the shared last word.
    /// </summary>
    internal class Resource_ProcessesNode_ColumnHeader_Name : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Name");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Name");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Name");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Name", args);
            }
        }
    }
    
    /// <summary>
    /// The Status and StatusDetail keys differ only by suffix. No code is shared between the two
    /// classes, so either can be changed on its own.
    /// </summary>
    internal class Resource_ProcessesNode_ColumnHeader_Status : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Status");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Status");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Status");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.Status", args);
            }
        }
    }
    
    /// <summary>
    /// Instance and static members all pass the StatusDetail literal, so only these three strings
    /// need to change if the key is renamed.
    /// </summary>
    internal class Resource_ProcessesNode_ColumnHeader_StatusDetail : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.StatusDetail");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.StatusDetail");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.StatusDetail");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessesNode.ColumnHeader.StatusDetail", args);
            }
        }
    }
    
    /// <summary>
    /// Instances hold no fields, so a new instance, a reused one and the static GetString all pass
    /// the same key. Creating an instance per use costs only an allocation.
    /// </summary>
    internal class Resource_ProcessesNode_DisplayName : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessesNode.DisplayName");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessesNode.DisplayName");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessesNode.DisplayName");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessesNode.DisplayName", args);
            }
        }
    }
    
    /// <summary>
    /// Key for the new-process entry. The Hint class below extends this key with .Hint.
    /// </summary>
    internal class Resource_ProcessesNode_New_Process : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessesNode.New.Process");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessesNode.New.Process");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessesNode.New.Process");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessesNode.New.Process", args);
            }
        }
    }
    
    /// <summary>
    /// The two classes are independent. If the base key ProcessesNode.New.Process is renamed, this
    /// longer key has to be edited by hand as well.
    /// </summary>
    internal class Resource_ProcessesNode_New_Process_Hint : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessesNode.New.Process.Hint");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessesNode.New.Process.Hint");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessesNode.New.Process.Hint");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessesNode.New.Process.Hint", args);
            }
        }
    }
    
    /// <summary>
    /// The literal is passed verbatim, exactly as spelled here. Editing any letter of it changes
    /// the key sent to CommonResourceFormatter.
    /// </summary>
    internal class Resource_ProcessModel_ProcessAlredyRunning : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessModel.ProcessAlredyRunning");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessModel.ProcessAlredyRunning");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessModel.ProcessAlredyRunning");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessModel.ProcessAlredyRunning", args);
            }
        }
    }
    
    /// <summary>
    /// Shares the ProcessModel.ProcessAlredyRunning prefix with the class above. Message and
    /// caption are fetched by separate calls, so a caller needing both makes two.
    /// </summary>
    internal class Resource_ProcessModel_ProcessAlredyRunningCaption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessModel.ProcessAlredyRunningCaption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessModel.ProcessAlredyRunningCaption");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessModel.ProcessAlredyRunningCaption");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessModel.ProcessAlredyRunningCaption", args);
            }
        }
    }
    
    /// <summary>
    /// This caption class has a parameterless static GetString, while the matching Question class
    /// below requires one argument.
    /// </summary>
    internal class Resource_ProcessNode_Delete_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessNode.Delete.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessNode.Delete.Caption");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessNode.Delete.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessNode.Delete.Caption", args);
            }
        }
    }
    
    /// <summary>
    /// Second class with a one-argument static GetString. Its body repeats the pattern of
    /// Resource_PredefinedMethod_Delete_Question, with only the key changed.
    /// </summary>
    internal class Resource_ProcessNode_Delete_Question : IStringResource {
        
        /// <summary>
        /// GetString(null) sends {null}, not the key-only call. To get the text without arguments,
        /// use an instance's GetResource().
        /// </summary>
        public static string GetString(object arg0) {
            string key = "ProcessNode.Delete.Question";
            object[] args = new object[1];
            args[0] = arg0;
            return CommonResourceFormatter.GetString(key, args);
        }
        /// <summary>
        /// This method and GetResource(null) are the only members of this class that request the
        /// key without an argument array.
        /// </summary>
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessNode.Delete.Question");
        }
        /// <summary>
        /// Passing more than one value, for example GetResource(a, b), forwards {a, b}. Unlike the
        /// static accessor, nothing limits the count to one.
        /// </summary>
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessNode.Delete.Question");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessNode.Delete.Question", args);
            }
        }
    }
    
    /// <summary>
    /// Key for the execute action. It has no argument-taking static form, so callers pass values
    /// only through GetResource(params).
    /// </summary>
    internal class Resource_ProcessNode_ExecuteProcess : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessNode.ExecuteProcess");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessNode.ExecuteProcess");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessNode.ExecuteProcess");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessNode.ExecuteProcess", args);
            }
        }
    }
    
    /// <summary>
    /// The hint key is the ExecuteProcess key plus .Hint, kept as a separate literal in each
    /// member.
    /// </summary>
    internal class Resource_ProcessNode_ExecuteProcess_Hint : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessNode.ExecuteProcess.Hint");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessNode.ExecuteProcess.Hint");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessNode.ExecuteProcess.Hint");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessNode.ExecuteProcess.Hint", args);
            }
        }
    }
    
    /// <summary>
    /// The Text and Title classes for the NoProcesses entry are fetched separately; nothing here
    /// combines them.
    /// </summary>
    internal class Resource_ProcessNode_NoProcesses_Text : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessNode.NoProcesses.Text");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessNode.NoProcesses.Text");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessNode.NoProcesses.Text");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessNode.NoProcesses.Text", args);
            }
        }
    }
    
    /// <summary>
    /// Same pattern with the NoProcesses.Title key. A null args array again falls back to the
    /// key-only call.
    /// </summary>
    internal class Resource_ProcessNode_NoProcesses_Title : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("ProcessNode.NoProcesses.Title");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessNode.NoProcesses.Title");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessNode.NoProcesses.Title");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessNode.NoProcesses.Title", args);
            }
        }
    }
    
    /// <summary>
    /// Third and last class with a one-argument static GetString, here for the property sheet
    /// caption key.
    /// </summary>
    internal class Resource_ProcessNode_PropertySheet_Caption : IStringResource {
        
        /// <summary>
        /// For example, GetString(node), with node any object, forwards
        /// ("ProcessNode.PropertySheet.Caption", {node}). How node is turned into text is left to
        /// CommonResourceFormatter.
        /// </summary>
        public static string GetString(object arg0) {
            string key = "ProcessNode.PropertySheet.Caption";
            object[] args = new object[1];
            args[0] = arg0;
            return CommonResourceFormatter.GetString(key, args);
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ProcessNode.PropertySheet.Caption");
        }
        /// <summary>
        /// An instance caller can supply any number of values here, whereas the static accessor
        /// above always supplies exactly one.
        /// </summary>
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("ProcessNode.PropertySheet.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("ProcessNode.PropertySheet.Caption", args);
            }
        }
    }
    
    /// <summary>
    /// Top-level key without a prefix, like Process and Processes.
    /// </summary>
    internal class Resource_Properties : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Properties");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("Properties");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Properties");
            }
            else {
                return CommonResourceFormatter.GetString("Properties", args);
            }
        }
    }
    
    /// <summary>
    /// The hint key extends Properties with .Hint. The two classes share no code, so renaming one
    /// key leaves the other untouched.
    /// </summary>
    internal class Resource_Properties_Hint : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Properties.Hint");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("Properties.Hint");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Properties.Hint");
            }
            else {
                return CommonResourceFormatter.GetString("Properties.Hint", args);
            }
        }
    }
    
    /// <summary>
    /// First of the PropertyPage.*.Caption keys. Each page caption has its own class, and all of
    /// them use the parameterless static form.
    /// </summary>
    internal class Resource_PropertyPage_Details_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.Details.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.Details.Caption");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.Details.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.Details.Caption", args);
            }
        }
    }
    
    /// <summary>
    /// Same forwarding pattern with the Document page caption key.
    /// </summary>
    internal class Resource_PropertyPage_Document_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.Document.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.Document.Caption");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.Document.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.Document.Caption", args);
            }
        }
    }
    
    /// <summary>
    /// Long multi-segment key. It is still a single string passed whole, so no segment is looked up
    /// separately.
    /// </summary>
    internal class Resource_PropertyPage_EntityReport_PredefinedMethodPage_Journals_GroupDescription : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.EntityReport.PredefinedMethodPage.Journals.GroupDescription");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.EntityReport.PredefinedMethodPage.Journals.GroupDescription");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.EntityReport.PredefinedMethodPage.Journals.GroupDescription");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.EntityReport.PredefinedMethodPage.Journals.GroupDescription", args);
            }
        }
    }
    
    /// <summary>
    /// Differs from the Journals key above only in the fourth segment. Copying one class to make
    /// the other requires changing all three literals.
    /// </summary>
    internal class Resource_PropertyPage_EntityReport_PredefinedMethodPage_Queries_GroupDescription : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.EntityReport.PredefinedMethodPage.Queries.GroupDescription");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.EntityReport.PredefinedMethodPage.Queries.GroupDescription");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.EntityReport.PredefinedMethodPage.Queries.GroupDescription");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.EntityReport.PredefinedMethodPage.Queries.GroupDescription", args);
            }
        }
    }
    
    /// <summary>
    /// Caption key for the EventAgent process page, forwarded unchanged by all three members.
    /// </summary>
    internal class Resource_PropertyPage_EventAgent_Process_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.EventAgent.Process.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.EventAgent.Process.Caption");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.EventAgent.Process.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.EventAgent.Process.Caption", args);
            }
        }
    }
    
    /// <summary>
    /// General page caption, following the same null-array fallback as every other
    /// GetResource(params) here.
    /// </summary>
    internal class Resource_PropertyPage_General_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.General.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.General.Caption");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.General.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.General.Caption", args);
            }
        }
    }
    
    /// <summary>
    /// First of the PropertyPage.IntegrationMethodPage keys. Each label under this prefix is a
    /// separate class with its own literal.
    /// </summary>
    internal class Resource_PropertyPage_IntegrationMethodPage_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Caption");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Caption", args);
            }
        }
    }
    
    /// <summary>
    /// The In and Out labels further down are separate keys. Nothing in these classes chooses
    /// between them, so callers pick the class.
    /// </summary>
    internal class Resource_PropertyPage_IntegrationMethodPage_In : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.In");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.In");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.In");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.In", args);
            }
        }
    }
    
    /// <summary>
    /// Not the same key as ProcessesNode.ColumnHeader.Name; only the last segment matches.
    /// </summary>
    internal class Resource_PropertyPage_IntegrationMethodPage_Name : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Name");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Name");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Name");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Name", args);
            }
        }
    }
    
    /// <summary>
    /// The No and Yes labels are separate classes. No code here maps a boolean to one of them.
    /// </summary>
    internal class Resource_PropertyPage_IntegrationMethodPage_No : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.No");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.No");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.No");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.No", args);
            }
        }
    }
    
    /// <summary>
    /// Out label key, with the same three members and the same fallback as the In class.
    /// </summary>
    internal class Resource_PropertyPage_IntegrationMethodPage_Out : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Out");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Out");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Out");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Out", args);
            }
        }
    }
    
    /// <summary>
    /// Return-value label key. Values passed through GetResource(params) are forwarded without
    /// inspection.
    /// </summary>
    internal class Resource_PropertyPage_IntegrationMethodPage_ReturnValue : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.ReturnValue");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.ReturnValue");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.ReturnValue");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.ReturnValue", args);
            }
        }
    }
    
    /// <summary>
    /// Type label key. The null check below is the only branching in the class.
    /// </summary>
    internal class Resource_PropertyPage_IntegrationMethodPage_Type : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Type");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Type");
        }
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Type");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Type", args);
            }
        }
    }
    
    /// <summary>
    /// Yes label key. This is the last class in the file and follows the same pattern.
    /// </summary>
    internal class Resource_PropertyPage_IntegrationMethodPage_Yes : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Yes");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Yes");
        }
        /// <summary>
        /// As everywhere else, only a null array reaches the key-only call. An empty array goes to
        /// the two-argument overload.
        /// </summary>
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Yes");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.IntegrationMethodPage.Yes", args);
            }
        }
    }
}
