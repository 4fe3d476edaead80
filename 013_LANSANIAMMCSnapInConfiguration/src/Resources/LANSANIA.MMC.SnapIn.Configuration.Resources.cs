/*
 * Wraps each text resource key in a small stateless class whose members fetch the text through
 * CommonResourceFormatter.GetString. Each class repeats its key in three members: a static
 * GetString for direct calls, and two instance GetResource overloads for use as an
 * IStringResource. The params overload branches on null only: a null array takes the key-only
 * lookup, and any other array, even an empty one, takes the formatting lookup. Three classes give
 * their static accessor one or two object parameters, which are wrapped in a new array; the others
 * take none. No member keeps state, so instances are interchangeable and calls need no order.
 */
namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    
    
    /// <summary>
    /// Holds the key EventsNode.ColumnHeader.Date. The class name is that key with each dot turned
    /// into an underscore and Resource_ put in front, a pattern every class below follows, so
    /// Resource_Expired_Postfix maps back to Expired.Postfix. The key is written out in three
    /// string literals rather than a shared constant, so renaming it means editing all three, or
    /// the members drift apart.
    /// </summary>
    internal class Resource_EventsNode_ColumnHeader_Date : IStringResource {
        
        /// <summary>
        /// Static route for callers without an instance. It makes the same single-argument
        /// formatter call as GetResource(), so the two return the same text as long as the
        /// formatter does.
        /// </summary>
        public static string GetString() {
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Date");
        }
        
        /// <summary>
        /// A call written as GetResource() with no arguments binds here rather than to the params
        /// overload, because C# prefers a candidate that needs no expanded params form.
        /// </summary>
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Date");
        }
        
        /// <summary>
        /// In C#, GetResource(null) with a lone null literal passes a null array, so args == null
        /// and the key-only branch runs. GetResource(new object[0]) passes an empty, non-null array
        /// and skips that branch, reaching the formatting call with zero arguments.
        /// </summary>
        public string GetResource(params object[] args) {
            // This test sends a null array to the same call GetResource() makes, so passing null
            // and passing nothing give one result.
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Date");
            }
            // The caller's array goes on as it is, with no copy made here. For GetResource(5) the
            // compiler builds the array {5}, and that array is what the formatter receives.
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Date", args);
        }
    }
    
    /// <summary>
    /// Key EventsNode.ColumnHeader.Description, one of four EventsNode.ColumnHeader keys that open
    /// the block. The static accessor takes no parameters, so a caller that wants values formatted
    /// in must go through the instance params overload.
    /// </summary>
    internal class Resource_EventsNode_ColumnHeader_Description : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Description");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Description");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Description");
            }
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Description", args);
        }
    }
    
    /// <summary>
    /// Key EventsNode.ColumnHeader.ProcessId. The instance overload checks neither the count nor
    /// the types of its arguments, so GetResource(1234) hands {1234} to the formatter even though
    /// the static accessor passes none.
    /// </summary>
    internal class Resource_EventsNode_ColumnHeader_ProcessId : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.ProcessId");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.ProcessId");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.ProcessId");
            }
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.ProcessId", args);
        }
    }
    
    /// <summary>
    /// Key EventsNode.ColumnHeader.Type. Its members use no fields, so a single shared instance
    /// serves as well as a new one per call.
    /// </summary>
    internal class Resource_EventsNode_ColumnHeader_Type : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Type");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Type");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Type");
            }
            return CommonResourceFormatter.GetString("EventsNode.ColumnHeader.Type", args);
        }
    }
    
    /// <summary>
    /// Key EventsNode.EventLog.Cleanup, paired with the next class, whose key adds .Caption. The
    /// two class names differ only by the _Caption suffix, so picking the wrong class silently
    /// fetches the other text.
    /// </summary>
    internal class Resource_EventsNode_EventLog_Cleanup : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleanup");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleanup");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleanup");
            }
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleanup", args);
        }
    }
    
    /// <summary>
    /// Key EventsNode.EventLog.Cleanup.Caption; the extra .Caption key segment becomes the _Caption
    /// suffix of the class name.
    /// </summary>
    internal class Resource_EventsNode_EventLog_Cleanup_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleanup.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleanup.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleanup.Caption");
            }
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleanup.Caption", args);
        }
    }
    
    /// <summary>
    /// Key EventsNode.EventLog.Clear, distinct from EventsNode.EventLog.Cleared further down. The
    /// class names differ only in the trailing ed, and only the Cleared class takes a static
    /// argument.
    /// </summary>
    internal class Resource_EventsNode_EventLog_Clear : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Clear");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Clear");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.EventLog.Clear");
            }
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Clear", args);
        }
    }
    
    /// <summary>
    /// Key EventsNode.EventLog.Clear.Hint, the .Hint companion of the previous key; like that
    /// class, its static accessor asks for no arguments.
    /// </summary>
    internal class Resource_EventsNode_EventLog_Clear_Hint : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Clear.Hint");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Clear.Hint");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.EventLog.Clear.Hint");
            }
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Clear.Hint", args);
        }
    }
    
    /// <summary>
    /// Key EventsNode.EventLog.Cleared, the first class whose static accessor takes a value. Its
    /// instance members keep the same shape as every other class, so a caller going through
    /// IStringResource must supply that value itself.
    /// </summary>
    internal class Resource_EventsNode_EventLog_Cleared : IStringResource {
        
        /// <summary>
        /// Wraps arg0 in a new one-element array. Even a null arg0 gives {null}, a non-null array,
        /// so this accessor always reaches the formatting overload, whereas GetResource(null) falls
        /// to the key-only lookup.
        /// </summary>
        public static string GetString(object arg0) {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleared", new object[] {
                        arg0});
        }
        
        /// <summary>
        /// Passes no argument at all, so GetResource() here and GetString(x) above ask the
        /// formatter for the same key in different ways and need not return the same text.
        /// </summary>
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleared");
        }
        
        /// <summary>
        /// To match the static accessor through the interface, call GetResource(x) with one
        /// argument; that builds {x} just as GetString(x) does, unless x is the null literal.
        /// </summary>
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleared");
            }
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleared", args);
        }
    }
    
    /// <summary>
    /// Key EventsNode.EventLog.Cleared.Category. Unlike its sibling Cleared, this static accessor
    /// takes no argument, so the parameter list follows each key rather than a shared prefix.
    /// </summary>
    internal class Resource_EventsNode_EventLog_Cleared_Category : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleared.Category");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleared.Category");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleared.Category");
            }
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Cleared.Category", args);
        }
    }
    
    /// <summary>
    /// Key EventsNode.EventLog.Export, followed by its .Hint companion; neither class's static
    /// accessor takes anything.
    /// </summary>
    internal class Resource_EventsNode_EventLog_Export : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Export");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Export");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.EventLog.Export");
            }
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Export", args);
        }
    }
    
    /// <summary>
    /// Key EventsNode.EventLog.Export.Hint, the last of the EventsNode keys; the next class starts
    /// the single-word keys.
    /// </summary>
    internal class Resource_EventsNode_EventLog_Export_Hint : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Export.Hint");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Export.Hint");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("EventsNode.EventLog.Export.Hint");
            }
            return CommonResourceFormatter.GetString("EventsNode.EventLog.Export.Hint", args);
        }
    }
    
    /// <summary>
    /// Key Expired. Classes in this block appear in ordinal order of their keys, which is why
    /// Expired sits before Expires ('d' sorts before 's') and Failed before False. Placing a new
    /// class by its key keeps the block easy to search by eye.
    /// </summary>
    internal class Resource_Expired : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Expired");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Expired");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Expired");
            }
            return CommonResourceFormatter.GetString("Expired", args);
        }
    }
    
    /// <summary>
    /// Key Expired.Postfix, a dotted child of the plain Expired key. The two are looked up
    /// independently, and nothing here joins them.
    /// </summary>
    internal class Resource_Expired_Postfix : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Expired.Postfix");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Expired.Postfix");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Expired.Postfix");
            }
            return CommonResourceFormatter.GetString("Expired.Postfix", args);
        }
    }
    
    /// <summary>
    /// Key Expires, one letter away from Expired in both key and class name, so a typo in either
    /// picks a different string without any compile error.
    /// </summary>
    internal class Resource_Expires : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Expires");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Expires");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Expires");
            }
            return CommonResourceFormatter.GetString("Expires", args);
        }
    }
    
    /// <summary>
    /// Key Failed. Like most classes here, its static accessor passes no arguments, so it asks the
    /// formatter only for the plain stored text.
    /// </summary>
    internal class Resource_Failed : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Failed");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Failed");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Failed");
            }
            return CommonResourceFormatter.GetString("Failed", args);
        }
    }
    
    /// <summary>
    /// Key False. The class fetches whatever the formatter returns for that key and involves no
    /// bool, so its text does not come from bool.ToString.
    /// </summary>
    internal class Resource_False : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("False");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("False");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("False");
            }
            return CommonResourceFormatter.GetString("False", args);
        }
    }
    
    /// <summary>
    /// Key FileAccessExceptionMessage, the first of two classes whose static accessor takes two
    /// values.
    /// </summary>
    internal class Resource_FileAccessExceptionMessage : IStringResource {
        
        /// <summary>
        /// Builds {arg0, arg1} in parameter order, so GetString(a, b) hands a as the first element
        /// and b as the second. Swapping them at a call site swaps their positions in the array the
        /// formatter gets.
        /// </summary>
        public static string GetString(object arg0, object arg1) {
            return CommonResourceFormatter.GetString("FileAccessExceptionMessage", new object[] {
                        arg0,
                        arg1});
        }
        
        /// <summary>
        /// The no-argument form asks for the same key without either value; GetResource(null) takes
        /// that same path.
        /// </summary>
        public string GetResource() {
            return CommonResourceFormatter.GetString("FileAccessExceptionMessage");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("FileAccessExceptionMessage");
            }
            return CommonResourceFormatter.GetString("FileAccessExceptionMessage", args);
        }
    }
    
    /// <summary>
    /// Key FileAccessExceptionMessage.Long, a sibling key taking the same two values in the same
    /// order, so call sites can switch between the two classes without changing their arguments.
    /// </summary>
    internal class Resource_FileAccessExceptionMessage_Long : IStringResource {
        
        /// <summary>
        /// Same two-element wrap as the shorter message; only the key differs.
        /// </summary>
        public static string GetString(object arg0, object arg1) {
            return CommonResourceFormatter.GetString("FileAccessExceptionMessage.Long", new object[] {
                        arg0,
                        arg1});
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("FileAccessExceptionMessage.Long");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("FileAccessExceptionMessage.Long");
            }
            return CommonResourceFormatter.GetString("FileAccessExceptionMessage.Long", args);
        }
    }
    
    /// <summary>
    /// Key FileName, the last of the F keys; a plain lookup with no arguments.
    /// </summary>
    internal class Resource_FileName : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("FileName");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("FileName");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("FileName");
            }
            return CommonResourceFormatter.GetString("FileName", args);
        }
    }
    
    /// <summary>
    /// Key GeneralNodeExistsException. This class and the next form a message and .Caption pair
    /// under one base key.
    /// </summary>
    internal class Resource_GeneralNodeExistsException : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GeneralNodeExistsException");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GeneralNodeExistsException");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GeneralNodeExistsException");
            }
            return CommonResourceFormatter.GetString("GeneralNodeExistsException", args);
        }
    }
    
    /// <summary>
    /// Key GeneralNodeExistsException.Caption. Neither this class nor the message before it takes
    /// static arguments, so any detail a caller wants added must come through GetResource(params
    /// object[]).
    /// </summary>
    internal class Resource_GeneralNodeExistsException_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GeneralNodeExistsException.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GeneralNodeExistsException.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GeneralNodeExistsException.Caption");
            }
            return CommonResourceFormatter.GetString("GeneralNodeExistsException.Caption", args);
        }
    }
    
    /// <summary>
    /// Key GeneralNodeShowPropertiesException, a prefix of the next two keys. Ordinal order puts
    /// its .Caption child first because '.' sorts before 'W'.
    /// </summary>
    internal class Resource_GeneralNodeShowPropertiesException : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesException");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesException");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesException");
            }
            return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesException", args);
        }
    }
    
    /// <summary>
    /// Key GeneralNodeShowPropertiesException.Caption, the caption paired with the message above.
    /// </summary>
    internal class Resource_GeneralNodeShowPropertiesException_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesException.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesException.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesException.Caption");
            }
            return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesException.Caption", args);
        }
    }
    
    /// <summary>
    /// Key GeneralNodeShowPropertiesExceptionWithReferenceToEventNode, the longest key in the
    /// block. It is a single segment with no dot, so the class name is just Resource_ plus the key.
    /// </summary>
    internal class Resource_GeneralNodeShowPropertiesExceptionWithReferenceToEventNode : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesExceptionWithReferenceToEventNode");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesExceptionWithReferenceToEventNode");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesExceptionWithReferenceToEventNode");
            }
            return CommonResourceFormatter.GetString("GeneralNodeShowPropertiesExceptionWithReferenceToEventNode", args);
        }
    }
    
    /// <summary>
    /// Key GeneralPropertyPageApplyException, which again forms a message and .Caption pair with
    /// the class that follows.
    /// </summary>
    internal class Resource_GeneralPropertyPageApplyException : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GeneralPropertyPageApplyException");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GeneralPropertyPageApplyException");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GeneralPropertyPageApplyException");
            }
            return CommonResourceFormatter.GetString("GeneralPropertyPageApplyException", args);
        }
    }
    
    /// <summary>
    /// Key GeneralPropertyPageApplyException.Caption. Like every caption class here, its static
    /// accessor takes no arguments.
    /// </summary>
    internal class Resource_GeneralPropertyPageApplyException_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GeneralPropertyPageApplyException.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GeneralPropertyPageApplyException.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GeneralPropertyPageApplyException.Caption");
            }
            return CommonResourceFormatter.GetString("GeneralPropertyPageApplyException.Caption", args);
        }
    }
    
    /// <summary>
    /// Key GrantedRights.AdminUser, the first of five GrantedRights keys. The three user keys do
    /// not sit together in ordinal order: Insufficient and its caption fall between ApplicationUser
    /// and NormalUser.
    /// </summary>
    internal class Resource_GrantedRights_AdminUser : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GrantedRights.AdminUser");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GrantedRights.AdminUser");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GrantedRights.AdminUser");
            }
            return CommonResourceFormatter.GetString("GrantedRights.AdminUser", args);
        }
    }
    
    /// <summary>
    /// Key GrantedRights.ApplicationUser; a lookup with no arguments, like the other GrantedRights
    /// classes.
    /// </summary>
    internal class Resource_GrantedRights_ApplicationUser : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GrantedRights.ApplicationUser");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GrantedRights.ApplicationUser");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GrantedRights.ApplicationUser");
            }
            return CommonResourceFormatter.GetString("GrantedRights.ApplicationUser", args);
        }
    }
    
    /// <summary>
    /// Key GrantedRights.Insufficient, whose caption follows as a separate key and class.
    /// </summary>
    internal class Resource_GrantedRights_Insufficient : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GrantedRights.Insufficient");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GrantedRights.Insufficient");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GrantedRights.Insufficient");
            }
            return CommonResourceFormatter.GetString("GrantedRights.Insufficient", args);
        }
    }
    
    /// <summary>
    /// Key GrantedRights.Insufficient.Caption. The two Insufficient texts are fetched by separate
    /// calls, so a caller showing both makes two lookups.
    /// </summary>
    internal class Resource_GrantedRights_Insufficient_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GrantedRights.Insufficient.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GrantedRights.Insufficient.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GrantedRights.Insufficient.Caption");
            }
            return CommonResourceFormatter.GetString("GrantedRights.Insufficient.Caption", args);
        }
    }
    
    /// <summary>
    /// Key GrantedRights.NormalUser, the last of the GrantedRights group.
    /// </summary>
    internal class Resource_GrantedRights_NormalUser : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("GrantedRights.NormalUser");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("GrantedRights.NormalUser");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("GrantedRights.NormalUser");
            }
            return CommonResourceFormatter.GetString("GrantedRights.NormalUser", args);
        }
    }
    
    /// <summary>
    /// Key HelpFile.ActivitiesNode, the first of seven HelpFile keys that close the block. Each
    /// returns only the text stored under its key, and nothing here opens or checks a file.
    /// </summary>
    internal class Resource_HelpFile_ActivitiesNode : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HelpFile.ActivitiesNode");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HelpFile.ActivitiesNode");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HelpFile.ActivitiesNode");
            }
            return CommonResourceFormatter.GetString("HelpFile.ActivitiesNode", args);
        }
    }
    
    /// <summary>
    /// Key HelpFile.ApplicationNode; its .PropertyPage child comes next as its own class.
    /// </summary>
    internal class Resource_HelpFile_ApplicationNode : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HelpFile.ApplicationNode");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HelpFile.ApplicationNode");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HelpFile.ApplicationNode");
            }
            return CommonResourceFormatter.GetString("HelpFile.ApplicationNode", args);
        }
    }
    
    /// <summary>
    /// Key HelpFile.ApplicationNode.PropertyPage, a three-segment key whose class name carries all
    /// three parts.
    /// </summary>
    internal class Resource_HelpFile_ApplicationNode_PropertyPage : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HelpFile.ApplicationNode.PropertyPage");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HelpFile.ApplicationNode.PropertyPage");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HelpFile.ApplicationNode.PropertyPage");
            }
            return CommonResourceFormatter.GetString("HelpFile.ApplicationNode.PropertyPage", args);
        }
    }
    
    /// <summary>
    /// Key HelpFile.AssociationJournalNode.PropertyPage. It comes before AssociationNode because
    /// 'J' sorts before 'N'.
    /// </summary>
    internal class Resource_HelpFile_AssociationJournalNode_PropertyPage : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HelpFile.AssociationJournalNode.PropertyPage");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HelpFile.AssociationJournalNode.PropertyPage");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HelpFile.AssociationJournalNode.PropertyPage");
            }
            return CommonResourceFormatter.GetString("HelpFile.AssociationJournalNode.PropertyPage", args);
        }
    }
    
    /// <summary>
    /// Key HelpFile.AssociationNode, the base of the property-page key that follows.
    /// </summary>
    internal class Resource_HelpFile_AssociationNode : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HelpFile.AssociationNode");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HelpFile.AssociationNode");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HelpFile.AssociationNode");
            }
            return CommonResourceFormatter.GetString("HelpFile.AssociationNode", args);
        }
    }
    
    /// <summary>
    /// Key HelpFile.AssociationNode.PropertyPage, sorted ahead of AssociationQueryNode since 'N'
    /// comes before 'Q'.
    /// </summary>
    internal class Resource_HelpFile_AssociationNode_PropertyPage : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HelpFile.AssociationNode.PropertyPage");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HelpFile.AssociationNode.PropertyPage");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HelpFile.AssociationNode.PropertyPage");
            }
            return CommonResourceFormatter.GetString("HelpFile.AssociationNode.PropertyPage", args);
        }
    }
    
    /// <summary>
    /// Key HelpFile.AssociationQueryNode.PropertyPage, the last class in the block; a new HelpFile
    /// key that sorts after it would go below this class.
    /// </summary>
    internal class Resource_HelpFile_AssociationQueryNode_PropertyPage : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("HelpFile.AssociationQueryNode.PropertyPage");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("HelpFile.AssociationQueryNode.PropertyPage");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("HelpFile.AssociationQueryNode.PropertyPage");
            }
            return CommonResourceFormatter.GetString("HelpFile.AssociationQueryNode.PropertyPage", args);
        }
    }
}
