namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodConfigurable : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodConfigurable");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodConfigurable");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodConfigurable");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodConfigurable", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodDescription : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodDescription");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodDescription");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodDescription");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodDescription", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodName : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodName");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodName");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodName");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodName", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodOrigin : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodOrigin");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodOrigin");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodOrigin");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodOrigin", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodPackage : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodPackage");
        }
       
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodPackage");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodPackage");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodPackage", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_IntegrationMethodType : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodType");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodType");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodType");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.IntegrationMethodType", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_JournalConfigurable : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalConfigurable");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalConfigurable");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalConfigurable");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalConfigurable", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_JournalDescription : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalDescription");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalDescription");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalDescription");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalDescription", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_JournalName : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalName");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalName");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalName");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalName", args);
            }
        }
    }
    internal class Resource_JournalsNode_ColumnHeader_JournalOrigin : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalOrigin");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalOrigin");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalOrigin");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.ColumnHeader.JournalOrigin", args);
            }
        }
    }
    internal class Resource_JournalsNode_DisplayName : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.DisplayName");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.DisplayName");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.DisplayName");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.DisplayName", args);
            }
        }
    }
    internal class Resource_JournalsNode_JournalMethod : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.JournalMethod");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.JournalMethod");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.JournalMethod");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.JournalMethod", args);
            }
        }
    }
    internal class Resource_JournalsNode_New_Journal : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.New.Journal");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.New.Journal");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.New.Journal");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.New.Journal", args);
            }
        }
    }
    internal class Resource_JournalsNode_New_Journal_Hint : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.New.Journal.Hint");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.New.Journal.Hint");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.New.Journal.Hint");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.New.Journal.Hint", args);
            }
        }
    }
    internal class Resource_JournalsNode_New_JournalMethod : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.New.JournalMethod");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.New.JournalMethod");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.New.JournalMethod");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.New.JournalMethod", args);
            }
        }
    }
    internal class Resource_JournalsNode_New_JournalMethod_Hint : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.New.JournalMethod.Hint");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.New.JournalMethod.Hint");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.New.JournalMethod.Hint");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.New.JournalMethod.Hint", args);
            }
        }
    }
    internal class Resource_JournalsNode_PredefinedJournalMethod : IStringResource {
      
        public static string GetString() {
            return CommonResourceFormatter.GetString("JournalsNode.PredefinedJournalMethod");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("JournalsNode.PredefinedJournalMethod");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("JournalsNode.PredefinedJournalMethod");
            }
            else {
                return CommonResourceFormatter.GetString("JournalsNode.PredefinedJournalMethod", args);
            }
        }
    }
    internal class Resource_LastExecution : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("LastExecution");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("LastExecution");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("LastExecution");
            }
            else {
                return CommonResourceFormatter.GetString("LastExecution", args);
            }
        }
    }
    internal class Resource_LastUpdated : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("LastUpdated");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("LastUpdated");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("LastUpdated");
            }
            else {
                return CommonResourceFormatter.GetString("LastUpdated", args);
            }
        }
    }
    internal class Resource_LicenseException : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("LicenseException");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("LicenseException");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("LicenseException");
            }
            else {
                return CommonResourceFormatter.GetString("LicenseException", args);
            }
        }
    }
    internal class Resource_LicenseException_Caption : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("LicenseException.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("LicenseException.Caption");
        }
       
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("LicenseException.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("LicenseException.Caption", args);
            }
        }
    }
    internal class Resource_LostServerException_Caption : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("LostServerException.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("LostServerException.Caption");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("LostServerException.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("LostServerException.Caption", args);
            }
        }
    }
    internal class Resource_LostServerException_Text : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("LostServerException.Text");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("LostServerException.Text");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("LostServerException.Text");
            }
            else {
                return CommonResourceFormatter.GetString("LostServerException.Text", args);
            }
        }
    }
    internal class Resource_LostServerExceptionCloseMMC_Text : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("LostServerExceptionCloseMMC.Text");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("LostServerExceptionCloseMMC.Text");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("LostServerExceptionCloseMMC.Text");
            }
            else {
                return CommonResourceFormatter.GetString("LostServerExceptionCloseMMC.Text", args);
            }
        }
    }
    internal class Resource_ManagementNode_DisplayName : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("ManagementNode.DisplayName");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("ManagementNode.DisplayName");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("ManagementNode.DisplayName");
            }
            else {
               return CommonResourceFormatter.GetString("ManagementNode.DisplayName", args);
            }
        }
    }
    internal class Resource_Name : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Name");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("Name");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("Name");
            }
            else {
                return CommonResourceFormatter.GetString("Name", args);
            }
        }
    }
    internal class Resource_NamingConflictException : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("NamingConflictException");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("NamingConflictException");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("NamingConflictException");
            }
            else {
                return CommonResourceFormatter.GetString("NamingConflictException", args);
            }
        }
    }
    internal class Resource_NamingConflictException_Caption : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("NamingConflictException.Caption");
        }
       
        public string GetResource() {
            return CommonResourceFormatter.GetString("NamingConflictException.Caption");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("NamingConflictException.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("NamingConflictException.Caption", args);
            }
        }
    }
    internal class Resource_Never : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Never");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Never");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("Never");
            }
            else {
                return CommonResourceFormatter.GetString("Never", args);
            }
        }
    }
    internal class Resource_NextExecution : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("NextExecution");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("NextExecution");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("NextExecution");
            }
            else {
                return CommonResourceFormatter.GetString("NextExecution", args);
            }
        }
    }
    internal class Resource_No : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("No");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("No");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("No");
            }
            else {
                return CommonResourceFormatter.GetString("No", args);
            }
        }
    }
    internal class Resource_NotAvailable : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("NotAvailable");
        }
       
        public string GetResource() {
            return CommonResourceFormatter.GetString("NotAvailable");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("NotAvailable");
            }
            else {
                return CommonResourceFormatter.GetString("NotAvailable", args);
            }
        }
    }
    internal class Resource_NotInstalled : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("NotInstalled");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("NotInstalled");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("NotInstalled");
            }
            else {
                return CommonResourceFormatter.GetString("NotInstalled", args);
            }
        }
    }
    internal class Resource_NotYetImplemented : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("NotYetImplemented");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("NotYetImplemented");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("NotYetImplemented");
            }
            else {
                return CommonResourceFormatter.GetString("NotYetImplemented", args);
            }
        }
    }
    internal class Resource_NotYetImplemented_Caption : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("NotYetImplemented.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("NotYetImplemented.Caption");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("NotYetImplemented.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("NotYetImplemented.Caption", args);
            }
        }
    }
    internal class Resource_OriginatorEmailInvalid : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("OriginatorEmailInvalid");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("OriginatorEmailInvalid");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("OriginatorEmailInvalid");
            }
            else {
                return CommonResourceFormatter.GetString("OriginatorEmailInvalid", args);
            }
        }
    }
    internal class Resource_OriginatorEmailInvalid_Caption : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("OriginatorEmailInvalid.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("OriginatorEmailInvalid.Caption");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("OriginatorEmailInvalid.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("OriginatorEmailInvalid.Caption", args);
            }
        }
    }
    internal class Resource_Password_Confirmation_Mismatch : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Password.Confirmation.Mismatch");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("Password.Confirmation.Mismatch");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("Password.Confirmation.Mismatch");
            }
            else {
                return CommonResourceFormatter.GetString("Password.Confirmation.Mismatch", args);
            }
        }
    }
    internal class Resource_Password_Confirmation_Mismatch_Caption : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Password.Confirmation.Mismatch.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("Password.Confirmation.Mismatch.Caption");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("Password.Confirmation.Mismatch.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("Password.Confirmation.Mismatch.Caption", args);
            }
        }
    }
    internal class Resource_Pending : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("Pending");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Pending");
        }
        
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("Pending");
            }
            else {
                return CommonResourceFormatter.GetString("Pending", args);
            }
        }
    }
    internal class Resource_PredefinedMethod_Delete_Caption : IStringResource {
        public static string GetString() {
            return CommonResourceFormatter.GetString("PredefinedMethod.Delete.Caption");
        }
        public string GetResource() {
            return CommonResourceFormatter.GetString("PredefinedMethod.Delete.Caption");
        }
        public string GetResource(params object[] args) {
            if (args == null) {
                return CommonResourceFormatter.GetString("PredefinedMethod.Delete.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PredefinedMethod.Delete.Caption", args);
            }
        }
    }
}
