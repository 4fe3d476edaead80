/*
 * Maps fixed resource keys for history, identity, identity-provider and journal nodes, plus a few
 * standalone labels, to text fetched from CommonResourceFormatter. None of the classes holds
 * fields or state, and every method goes straight to the formatter, so no call order or setup is
 * needed. Callers that name a class use its static GetString, while code that holds only an
 * IStringResource calls one of the two GetResource overloads. Four classes take one argument in
 * their static form (Spooler_Cleared, IdentityNode_Delete_Query,
 * IdentityNode_PropertySheet_Caption and JournalNode_Delete_Question), and all the others take
 * none.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    
    
    /// <summary>
    /// Each class binds one fixed key to the shared formatter and exposes it both statically and
    /// through IStringResource. The key literal must match an entry in the resource
    /// data, and all three members of a class must use the same literal or the static and interface
    /// paths return different text.
    /// </summary>
    internal class Resource_HistoriesNode_ColumnHeader_Originator : IStringResource {
        
        /// <summary>
        /// Static entry point, so no instance is needed. It passes no arguments, so the result is
        /// whatever the formatter returns for the key alone.
        /// </summary>
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.Originator");
        }
        
        /// <summary>
        /// Instance form with no arguments. For this key it gives the same result as the static
        /// method, because both send the same literal through the same one-argument call.
        /// </summary>
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.Originator");
        }
        
        /// <summary>
        /// Picks one of the formatter's two overloads by the args reference alone. Calling
        /// GetResource(null) binds args to null and takes the first branch.
        /// GetResource((object)null) instead builds a one-element array holding null and takes the
        /// second branch.
        /// </summary>
        public string GetResource(params object[] args) {
            // Only a null array counts as having no arguments. An empty array such as new
            // object[0] is not null, so it goes down the else branch and reaches the two-argument
            // formatter call with zero items.
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.Originator");
            }
            else {
                // The caller's array is passed on as it is, with no copy and no length check here,
                // so its items and count reach the formatter unchanged.
                return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.Originator", args);
            }
        }
    }
    
    /// <summary>
    /// The key is derived the same way as for its neighbours: drop the Resource_ prefix and turn
    /// each remaining underscore into a dot. For example,
    /// Resource_HistoriesNode_ColumnHeader_ProcessId becomes HistoriesNode.ColumnHeader.ProcessId.
    /// </summary>
    internal class Resource_HistoriesNode_ColumnHeader_ProcessId : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.ProcessId");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.ProcessId");
        }
        
        public string GetResource(params object[] args) {
            // Same null test as in every other class. Only this check decides whether the
            // formatter is called with or without the argument array.
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.ProcessId");
            }
            else {
                return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.ProcessId", args);
            }
        }
    }
    
    /// <summary>
    /// The class holds no fields, so all instances behave the same. Creating a new one for each
    /// call or sharing a single one gives the same text for this key.
    /// </summary>
    internal class Resource_HistoriesNode_ColumnHeader_StartTime : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.StartTime");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.StartTime");
        }
        
        /// <summary>
        /// For a single non-array argument, the params form wraps it in a one-element array. So
        /// GetResource(5) sends new object[] { 5 } to the formatter.
        /// </summary>
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.StartTime");
            }
            else {
                return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.StartTime", args);
            }
        }
    }
    
    /// <summary>
    /// Status is the last of the four HistoriesNode.ColumnHeader keys in this file, after
    /// Originator, ProcessId and StartTime. Each key has its own class, so adding a column means
    /// adding a new class with its own literal.
    /// </summary>
    internal class Resource_HistoriesNode_ColumnHeader_Status : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.Status");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.Status");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.Status");
            }
            else {
                return CommonResourceFormatter.GetString("HistoriesNode.ColumnHeader.Status", args);
            }
        }
    }
    
    /// <summary>
    /// This key has two segments, unlike the three-segment column-header keys. The shape of the key
    /// makes no difference here, because the literal is passed to the formatter unchanged.
    /// </summary>
    internal class Resource_HistoriesNode_DisplayName : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.DisplayName");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.DisplayName");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.DisplayName");
            }
            else {
                return CommonResourceFormatter.GetString("HistoriesNode.DisplayName", args);
            }
        }
    }
    
    /// <summary>
    /// Text and Title, the next class, are separate keys that share the HistoriesNode.NoHistoryNode
    /// prefix. Each class fetches only its own entry, so showing both strings takes two calls.
    /// </summary>
    internal class Resource_HistoriesNode_NoHistoryNode_Text : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.NoHistoryNode.Text");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.NoHistoryNode.Text");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.NoHistoryNode.Text");
            }
            else {
                return CommonResourceFormatter.GetString("HistoriesNode.NoHistoryNode.Text", args);
            }
        }
    }
    
    /// <summary>
    /// Its key differs from the previous class only in the last segment, Title instead of Text. All
    /// three methods here must keep that segment.
    /// </summary>
    internal class Resource_HistoriesNode_NoHistoryNode_Title : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.NoHistoryNode.Title");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.NoHistoryNode.Title");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.NoHistoryNode.Title");
            }
            else {
                return CommonResourceFormatter.GetString("HistoriesNode.NoHistoryNode.Title", args);
            }
        }
    }
    
    /// <summary>
    /// Spooler_Cleanup and Spooler_Cleanup_Caption look alike, but the second key adds a .Caption
    /// segment. Changing the literal in one class leaves the other class's literal as it was.
    /// </summary>
    internal class Resource_HistoriesNode_Spooler_Cleanup : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleanup");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleanup");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleanup");
            }
            else {
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleanup", args);
            }
        }
    }
    
    /// <summary>
    /// This key extends the Cleanup key with .Caption. Each class sends its full literal, so no
    /// prefix is shared or built up at run time.
    /// </summary>
    internal class Resource_HistoriesNode_Spooler_Cleanup_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleanup.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleanup.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleanup.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleanup.Caption", args);
            }
        }
    }
    
    /// <summary>
    /// Clear is a separate key from both Cleanup and Cleared. All three share the
    /// HistoriesNode.Spooler prefix, so the last segment is what tells them apart.
    /// </summary>
    internal class Resource_HistoriesNode_Spooler_Clear : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Clear");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Clear");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Clear");
            }
            else {
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Clear", args);
            }
        }
    }
    
    /// <summary>
    /// Hint companion to the Clear key, with the extra .Hint segment. It takes no argument in its
    /// static form.
    /// </summary>
    internal class Resource_HistoriesNode_Spooler_Clear_Hint : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Clear.Hint");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Clear.Hint");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Clear.Hint");
            }
            else {
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Clear.Hint", args);
            }
        }
    }
    
    /// <summary>
    /// This is the first class in the file whose static method needs an argument. Its interface
    /// methods are the same as everywhere else, so only the static signature differs.
    /// </summary>
    internal class Resource_HistoriesNode_Spooler_Cleared : IStringResource {
        
        /// <summary>
        /// Wraps arg0 in a new one-element array, so the static path always uses the two-argument
        /// formatter overload. A null arg0 still gives an array of length one, not a null array, so
        /// this path never falls back to the key-only call.
        /// </summary>
        public static string GetString(object arg0) {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleared", new object[] {
                        arg0});
        }
        
        /// <summary>
        /// Unlike the static method, this sends the key with no arguments at all. Interface callers
        /// must use GetResource(args) to send what GetString(arg0) sends.
        /// </summary>
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleared");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleared");
            }
            else {
                // GetResource(x) with one non-array object x builds the same one-element array as
                // GetString(x). So GetResource("a") and GetString("a") reach the formatter with
                // equal arguments.
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleared", args);
            }
        }
    }
    
    /// <summary>
    /// This key shares the Cleared prefix with the class above, but its static form takes no
    /// argument. The argument count is fixed by each class's static signature, not by a shared key
    /// prefix.
    /// </summary>
    internal class Resource_HistoriesNode_Spooler_Cleared_Category : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleared.Category");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleared.Category");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleared.Category");
            }
            else {
                return CommonResourceFormatter.GetString("HistoriesNode.Spooler.Cleared.Category", args);
            }
        }
    }
    
    /// <summary>
    /// The key starts with HistoryNode, in the singular, while the classes above use HistoriesNode.
    /// The two prefixes are different literals and cannot be swapped.
    /// </summary>
    internal class Resource_HistoryNode_Originator_StartedManually : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HistoryNode.Originator.StartedManually");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HistoryNode.Originator.StartedManually");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HistoryNode.Originator.StartedManually");
            }
            else {
                return CommonResourceFormatter.GetString("HistoryNode.Originator.StartedManually", args);
            }
        }
    }
    
    /// <summary>
    /// The HostProcess key differs from the next class's HostProcesses only by the trailing es.
    /// Take care when copying a literal between these two classes.
    /// </summary>
    internal class Resource_HostProcess : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HostProcess");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HostProcess");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HostProcess");
            }
            else {
                return CommonResourceFormatter.GetString("HostProcess", args);
            }
        }
    }
    
    /// <summary>
    /// The plural counterpart of HostProcess. It is a separate single-segment key with no dots.
    /// </summary>
    internal class Resource_HostProcesses : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HostProcesses");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HostProcesses");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HostProcesses");
            }
            else {
                return CommonResourceFormatter.GetString("HostProcesses", args);
            }
        }
    }
    
    /// <summary>
    /// The Identities key and the Identity key further down are separate entries. Each is a single
    /// segment with no node prefix.
    /// </summary>
    internal class Resource_Identities : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Identities");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Identities");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Identities");
            }
            else {
                return CommonResourceFormatter.GetString("Identities", args);
            }
        }
    }
    
    /// <summary>
    /// This is the first of six IdentitiesNode.ColumnHeader classes. They pair Source and Target
    /// with Application, Entity and Field, one class per combination.
    /// </summary>
    internal class Resource_IdentitiesNode_ColumnHeader_SourceApplication : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceApplication");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceApplication");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceApplication");
            }
            else {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceApplication", args);
            }
        }
    }
    
    /// <summary>
    /// Source side, Entity column. Its literal must keep the Source prefix, or it would collide
    /// with the TargetEntity class further down.
    /// </summary>
    internal class Resource_IdentitiesNode_ColumnHeader_SourceEntity : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceEntity");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceEntity");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceEntity");
            }
            else {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceEntity", args);
            }
        }
    }
    
    /// <summary>
    /// Source side, Field column. Its three methods repeat the same full literal, so a rename has
    /// to touch all of them.
    /// </summary>
    internal class Resource_IdentitiesNode_ColumnHeader_SourceField : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceField");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceField");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceField");
            }
            else {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.SourceField", args);
            }
        }
    }
    
    /// <summary>
    /// Target side, Application column. It mirrors SourceApplication above and differs only in the
    /// first word of the last segment.
    /// </summary>
    internal class Resource_IdentitiesNode_ColumnHeader_TargetApplication : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetApplication");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetApplication");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetApplication");
            }
            else {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetApplication", args);
            }
        }
    }
    
    /// <summary>
    /// Target side, Entity column. It takes no argument in any static form.
    /// </summary>
    internal class Resource_IdentitiesNode_ColumnHeader_TargetEntity : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetEntity");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetEntity");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetEntity");
            }
            else {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetEntity", args);
            }
        }
    }
    
    /// <summary>
    /// Target side, Field column. This is the last of the six IdentitiesNode column-header keys.
    /// </summary>
    internal class Resource_IdentitiesNode_ColumnHeader_TargetField : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetField");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetField");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetField");
            }
            else {
                return CommonResourceFormatter.GetString("IdentitiesNode.ColumnHeader.TargetField", args);
            }
        }
    }
    
    /// <summary>
    /// Display name key for the IdentitiesNode prefix. Its pattern matches
    /// HistoriesNode.DisplayName apart from the prefix.
    /// </summary>
    internal class Resource_IdentitiesNode_DisplayName : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentitiesNode.DisplayName");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentitiesNode.DisplayName");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentitiesNode.DisplayName");
            }
            else {
                return CommonResourceFormatter.GetString("IdentitiesNode.DisplayName", args);
            }
        }
    }
    
    /// <summary>
    /// New and New.Hint, in the next class, are separate keys. The hint key adds one segment to
    /// this one.
    /// </summary>
    internal class Resource_IdentitiesNode_New : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentitiesNode.New");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentitiesNode.New");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentitiesNode.New");
            }
            else {
                return CommonResourceFormatter.GetString("IdentitiesNode.New", args);
            }
        }
    }
    
    /// <summary>
    /// The .Hint segment makes this a distinct entry from IdentitiesNode.New. Its static form takes
    /// no argument.
    /// </summary>
    internal class Resource_IdentitiesNode_New_Hint : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentitiesNode.New.Hint");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentitiesNode.New.Hint");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentitiesNode.New.Hint");
            }
            else {
                return CommonResourceFormatter.GetString("IdentitiesNode.New.Hint", args);
            }
        }
    }
    
    /// <summary>
    /// The singular Identity key, distinct from Identities above. It has no prefix.
    /// </summary>
    internal class Resource_Identity : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Identity");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Identity");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Identity");
            }
            else {
                return CommonResourceFormatter.GetString("Identity", args);
            }
        }
    }
    
    /// <summary>
    /// The caption key for the delete prompt. It takes no argument, unlike the Query key in the
    /// next class.
    /// </summary>
    internal class Resource_IdentityNode_Delete_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentityNode.Delete.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentityNode.Delete.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentityNode.Delete.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("IdentityNode.Delete.Caption", args);
            }
        }
    }
    
    internal class Resource_IdentityNode_Delete_Query : IStringResource {
        
        /// <summary>
        /// Always sends exactly one argument, arg0, in a new array. Calling GetResource() instead
        /// sends none, so the two paths reach the formatter with different argument lists.
        /// </summary>
        public static string GetString(object arg0) {
            return CommonResourceFormatter.GetString("IdentityNode.Delete.Query", new object[] {
                        arg0});
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentityNode.Delete.Query");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentityNode.Delete.Query");
            }
            else {
                return CommonResourceFormatter.GetString("IdentityNode.Delete.Query", args);
            }
        }
    }
    
    internal class Resource_IdentityNode_PropertySheet_Caption : IStringResource {
        
        /// <summary>
        /// As with the other one-argument classes, a null arg0 still yields a one-element array. So
        /// this path always uses the two-argument formatter call.
        /// </summary>
        public static string GetString(object arg0) {
            return CommonResourceFormatter.GetString("IdentityNode.PropertySheet.Caption", new object[] {
                        arg0});
        }
        
        /// <summary>
        /// The no-argument instance form sends the bare key. Only the static method and
        /// GetResource(args) pass the single argument this class's static signature expects.
        /// </summary>
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentityNode.PropertySheet.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentityNode.PropertySheet.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("IdentityNode.PropertySheet.Caption", args);
            }
        }
    }
    
    /// <summary>
    /// This is the first of three IdentityProviderNode.ColumnHeader keys; the other two are
    /// IdentityProviderName and Name. Each has its own class.
    /// </summary>
    internal class Resource_IdentityProviderNode_ColumnHeader_Description : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.Description");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.Description");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.Description");
            }
            else {
                return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.Description", args);
            }
        }
    }
    
    /// <summary>
    /// The last segment repeats the word IdentityProvider. The literal must be written in full in
    /// all three methods.
    /// </summary>
    internal class Resource_IdentityProviderNode_ColumnHeader_IdentityProviderName : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.IdentityProviderName");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.IdentityProviderName");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.IdentityProviderName");
            }
            else {
                return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.IdentityProviderName", args);
            }
        }
    }
    
    /// <summary>
    /// Name and IdentityProviderName, above, are different keys even though one ends with the
    /// other.
    /// </summary>
    internal class Resource_IdentityProviderNode_ColumnHeader_Name : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.Name");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.Name");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.Name");
            }
            else {
                return CommonResourceFormatter.GetString("IdentityProviderNode.ColumnHeader.Name", args);
            }
        }
    }
    
    /// <summary>
    /// The key uses the plural IdentityProvidersNode prefix, while the column-header classes above
    /// use the singular IdentityProviderNode.
    /// </summary>
    internal class Resource_IdentityProvidersNode_DisplayName : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("IdentityProvidersNode.DisplayName");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("IdentityProvidersNode.DisplayName");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("IdentityProvidersNode.DisplayName");
            }
            else {
                return CommonResourceFormatter.GetString("IdentityProvidersNode.DisplayName", args);
            }
        }
    }
    
    /// <summary>
    /// A single-segment key with no node prefix. It takes no argument in its static form.
    /// </summary>
    internal class Resource_Information : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Information");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Information");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Information");
            }
            else {
                return CommonResourceFormatter.GetString("Information", args);
            }
        }
    }
    
    /// <summary>
    /// The caption key for the journal delete prompt. It takes no argument, unlike the Question key
    /// in the next class.
    /// </summary>
    internal class Resource_JournalNode_Delete_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalNode.Delete.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalNode.Delete.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("JournalNode.Delete.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("JournalNode.Delete.Caption", args);
            }
        }
    }
    
    internal class Resource_JournalNode_Delete_Question : IStringResource {
        
        /// <summary>
        /// The fourth class whose static method takes one argument. It wraps arg0 the same way as
        /// the other three, so a null arg0 gives one null item, not a null array.
        /// </summary>
        public static string GetString(object arg0) {
            return CommonResourceFormatter.GetString("JournalNode.Delete.Question", new object[] {
                        arg0});
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalNode.Delete.Question");
        }
        
        /// <summary>
        /// GetResource(null) takes the key-only branch here as well, even though the static form
        /// always sends one argument.
        /// </summary>
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("JournalNode.Delete.Question");
            }
            else {
                return CommonResourceFormatter.GetString("JournalNode.Delete.Question", args);
            }
        }
    }
    
    /// <summary>
    /// A plain single-segment key. Journals_Open, below, is a separate entry and is not built from
    /// this one.
    /// </summary>
    internal class Resource_Journals : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Journals");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Journals");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Journals");
            }
            else {
                return CommonResourceFormatter.GetString("Journals", args);
            }
        }
    }
    
    /// <summary>
    /// Unlike its neighbours, this class's key keeps the underscore: it is Journals_Open, not
    /// Journals.Open. So this key cannot be derived from the class name by turning underscores into
    /// dots, and that rule must not be applied to it.
    /// </summary>
    internal class Resource_Journals_Open : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Journals_Open");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Journals_Open");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Journals_Open");
            }
            else {
                return CommonResourceFormatter.GetString("Journals_Open", args);
            }
        }
    }
}
