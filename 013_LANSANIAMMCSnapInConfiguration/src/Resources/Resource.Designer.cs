namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodConfigurable : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodConfigurable");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodConfigurable");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodConfigurable");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodConfigurable", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodDescription : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodDescription");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodDescription");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodDescription");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodDescription", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodName : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodName");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodName");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodName");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodName", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodOrigin : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodOrigin");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodOrigin");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodOrigin");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodOrigin", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodPackage : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodPackage");
        }
       
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodPackage");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodPackage");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodPackage", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodType : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodType");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodType");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodType");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodType", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_JournalConfigurable : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalConfigurable");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalConfigurable");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalConfigurable");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalConfigurable", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_JournalDescription : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalDescription");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalDescription");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalDescription");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalDescription", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_JournalName : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalName");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalName");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalName");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalName", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_JournalOrigin : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalOrigin");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalOrigin");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalOrigin");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalOrigin", args);
            }
        }
    }
    internal class Resource_JournalsNode_DisplayName : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.DisplayName");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.DisplayName");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.DisplayName");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.DisplayName", args);
            }
        }
    }
    internal class Resource_JournalsNode_JournalMethod : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.JournalMethod");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.JournalMethod");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.JournalMethod");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.JournalMethod", args);
            }
        }
    }
    internal class Resource_JournalsNode_New_Journal : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.Journal");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.Journal");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.Journal");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.Journal", args);
            }
        }
    }
    internal class Resource_JournalsNode_New_Journal_Hint : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.Journal.Hint");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.Journal.Hint");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.Journal.Hint");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.Journal.Hint", args);
            }
        }
    }
    internal class Resource_JournalsNode_New_JournalMethod : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.JournalMethod");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.JournalMethod");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.JournalMethod");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.JournalMethod", args);
            }
        }
    }
    internal class Resource_JournalsNode_New_JournalMethod_Hint : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.JournalMethod.Hint");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.JournalMethod.Hint");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.JournalMethod.Hint");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.New.JournalMethod.Hint", args);
            }
        }
    }
    internal class Resource_JournalsNode_PredefinedJournalMethod : IStringResource {
      
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.PredefinedJournalMethod");
        }
        
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.PredefinedJournalMethod");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.PredefinedJournalMethod");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("JournalsNode.PredefinedJournalMethod", args);
            }
        }
    }
    internal class Resource_LastExecution : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LastExecution");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LastExecution");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LastExecution");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LastExecution", args);
            }
        }
    }
    internal class Resource_LastUpdated : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LastUpdated");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LastUpdated");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LastUpdated");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LastUpdated", args);
            }
        }
    }
    internal class Resource_LicenseException : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LicenseException");
        }
        
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LicenseException");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LicenseException");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LicenseException", args);
            }
        }
    }
    internal class Resource_LicenseException_Caption : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LicenseException.Caption");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LicenseException.Caption");
        }
       
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LicenseException.Caption");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LicenseException.Caption", args);
            }
        }
    }
    internal class Resource_LostServerException_Caption : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerException.Caption");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerException.Caption");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerException.Caption");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerException.Caption", args);
            }
        }
    }
    internal class Resource_LostServerException_Text : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerException.Text");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerException.Text");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerException.Text");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerException.Text", args);
            }
        }
    }
    internal class Resource_LostServerExceptionCloseMMC_Text : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerExceptionCloseMMC.Text");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerExceptionCloseMMC.Text");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerExceptionCloseMMC.Text");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("LostServerExceptionCloseMMC.Text", args);
            }
        }
    }
    internal class Resource_ManagementNode_DisplayName : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ManagementNode.DisplayName");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ManagementNode.DisplayName");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ManagementNode.DisplayName");
            }
            else {
               return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("ManagementNode.DisplayName", args);
            }
        }
    }
    internal class Resource_Name : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Name");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Name");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Name");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Name", args);
            }
        }
    }
    internal class Resource_NamingConflictException : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NamingConflictException");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NamingConflictException");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NamingConflictException");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NamingConflictException", args);
            }
        }
    }
    internal class Resource_NamingConflictException_Caption : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NamingConflictException.Caption");
        }
       
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NamingConflictException.Caption");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NamingConflictException.Caption");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NamingConflictException.Caption", args);
            }
        }
    }
    internal class Resource_Never : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Never");
        }
        
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Never");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Never");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Never", args);
            }
        }
    }
    internal class Resource_NextExecution : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NextExecution");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NextExecution");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NextExecution");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NextExecution", args);
            }
        }
    }
    internal class Resource_No : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("No");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("No");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("No");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("No", args);
            }
        }
    }
    internal class Resource_NotAvailable : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotAvailable");
        }
       
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotAvailable");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotAvailable");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotAvailable", args);
            }
        }
    }
    internal class Resource_NotInstalled : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotInstalled");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotInstalled");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotInstalled");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotInstalled", args);
            }
        }
    }
    internal class Resource_NotYetImplemented : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotYetImplemented");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotYetImplemented");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotYetImplemented");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotYetImplemented", args);
            }
        }
    }
    internal class Resource_NotYetImplemented_Caption : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotYetImplemented.Caption");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotYetImplemented.Caption");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotYetImplemented.Caption");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("NotYetImplemented.Caption", args);
            }
        }
    }
    internal class Resource_OriginatorEmailInvalid : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("OriginatorEmailInvalid");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("OriginatorEmailInvalid");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("OriginatorEmailInvalid");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("OriginatorEmailInvalid", args);
            }
        }
    }
    internal class Resource_OriginatorEmailInvalid_Caption : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("OriginatorEmailInvalid.Caption");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("OriginatorEmailInvalid.Caption");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("OriginatorEmailInvalid.Caption");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("OriginatorEmailInvalid.Caption", args);
            }
        }
    }
    internal class Resource_Password_Confirmation_Mismatch : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Password.Confirmation.Mismatch");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Password.Confirmation.Mismatch");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Password.Confirmation.Mismatch");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Password.Confirmation.Mismatch", args);
            }
        }
    }
    internal class Resource_Password_Confirmation_Mismatch_Caption : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Password.Confirmation.Mismatch.Caption");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Password.Confirmation.Mismatch.Caption");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Password.Confirmation.Mismatch.Caption");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Password.Confirmation.Mismatch.Caption", args);
            }
        }
    }
    internal class Resource_Pending : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Pending");
        }
        
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Pending");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Pending");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("Pending", args);
            }
        }
    }
    internal class Resource_PredefinedMethod_Delete_Caption : IStringResource {
        public static string GetString() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("PredefinedMethod.Delete.Caption");
        }
        public string GetResource() {
            return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("PredefinedMethod.Delete.Caption");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("PredefinedMethod.Delete.Caption");
            }
            else {
                return _b34d62c32c4b402b814c2186211a0b03ResourceFormatter.GetString("PredefinedMethod.Delete.Caption", args);
            }
        }
    }
}
