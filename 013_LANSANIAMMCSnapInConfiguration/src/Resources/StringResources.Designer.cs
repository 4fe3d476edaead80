namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    internal class Resource_AIS_SnapIn_Collaboration_Properties_Details : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.Details");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.Details");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.Details");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.Details", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Collaboration_Properties_General : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.General");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.General");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.General");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.General", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Collaboration_Properties_NameExists : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.NameExists");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.NameExists");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.NameExists");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.NameExists", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Collaboration_Properties_NoEmail : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.NoEmail");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.NoEmail");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.NoEmail");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Collaboration.Properties.NoEmail", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Correlation_Bidirectional : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Bidirectional");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Bidirectional");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Bidirectional");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Bidirectional", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Correlation_Cleanup : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Cleanup");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Cleanup");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Cleanup");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Cleanup", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Correlation_Cleanup_Hint : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Cleanup.Hint");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Cleanup.Hint");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Cleanup.Hint");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Cleanup.Hint", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Correlation_DefaultEntry : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DefaultEntry");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DefaultEntry");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DefaultEntry");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DefaultEntry", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Correlation_Delete_Question : IStringResource {
        public static string GetString(object arg0, object arg1, object arg2, object arg3) {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Delete.Question", new object[] { arg0, arg1, arg2, arg3 });
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Delete.Question");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Delete.Question");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.Delete.Question", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Correlation_DeleteOrphaned_Caption : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DeleteOrphaned.Caption");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DeleteOrphaned.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DeleteOrphaned.Caption");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DeleteOrphaned.Caption", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Correlation_DeleteOrphaned_Question : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DeleteOrphaned.Question");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DeleteOrphaned.Question");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DeleteOrphaned.Question");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.DeleteOrphaned.Question", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Correlation_NoApplication : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.NoApplication");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.NoApplication");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.NoApplication");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.NoApplication", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Correlation_PropertySheetCaption : IStringResource {
        public static string GetString(object arg0) {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.PropertySheetCaption", new object[] { arg0 });
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.PropertySheetCaption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.PropertySheetCaption");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.PropertySheetCaption", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Correlation_UserManaged : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.UserManaged");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Correlation.UserManaged");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.UserManaged");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Correlation.UserManaged", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Disable_Service : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Disable.Service");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Disable.Service");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Disable.Service");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Disable.Service", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Enable_Service : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Enable.Service");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Enable.Service");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Enable.Service");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Enable.Service", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Enable_Service_Hint : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Enable.Service.Hint");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Enable.Service.Hint");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Enable.Service.Hint");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Enable.Service.Hint", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_EventLogEntry : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.EventLogEntry");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.EventLogEntry");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.EventLogEntry");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.EventLogEntry", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Handler_Delete_Caption : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.Delete.Caption");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.Delete.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.Delete.Caption");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.Delete.Caption", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Handler_Delete_Question : IStringResource {
        public static string GetString(object arg0) {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.Delete.Question", new object[] { arg0 });
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.Delete.Question");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.Delete.Question");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.Delete.Question", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Handler_LastRun : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.LastRun");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.LastRun");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.LastRun");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.LastRun", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Handler_LastRunState : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.LastRunState");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.LastRunState");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.LastRunState");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.LastRunState", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Handler_Name : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.Name");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.Name");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.Name");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.Name", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Handler_Properties_Details : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.Properties.Details");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.Properties.Details");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.Properties.Details");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.Properties.Details", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Handler_Properties_General : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.Properties.General");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.Properties.General");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.Properties.General");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.Properties.General", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Handler_PropertySheetCaption : IStringResource {
        public static string GetString(object arg0) {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.PropertySheetCaption", new object[] { arg0 });
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Handler.PropertySheetCaption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.PropertySheetCaption");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Handler.PropertySheetCaption", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_HandlerCollection : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.HandlerCollection");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.HandlerCollection");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.HandlerCollection");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.HandlerCollection", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Install_Adapter : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Install.Adapter");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Install.Adapter");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Install.Adapter");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Install.Adapter", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Install_Adapter_Hint : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Install.Adapter.Hint");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Install.Adapter.Hint");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Install.Adapter.Hint");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Install.Adapter.Hint", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Install_ProcessDefinition : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Install.ProcessDefinition");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Install.ProcessDefinition");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Install.ProcessDefinition");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Install.ProcessDefinition", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_Install_ProcessDefinition_Hint : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.Install.ProcessDefinition.Hint");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.Install.ProcessDefinition.Hint");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.Install.ProcessDefinition.Hint");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.Install.ProcessDefinition.Hint", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_MessageCue : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.MessageCue");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.MessageCue");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.MessageCue");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.MessageCue", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_New_Application : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.New.Application");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.New.Application");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.New.Application");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.New.Application", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_New_Application_Hint : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.New.Application.Hint");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.New.Application.Hint");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.New.Application.Hint");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.New.Application.Hint", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_New_Handler : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.New.Handler");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.New.Handler");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.New.Handler");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.New.Handler", args);
            }
        }
    }
    
    internal class Resource_AIS_SnapIn_New_Handler_Hint : IStringResource {
        public static string GetString() {
            return ResourceFormatter.GetString("AIS.SnapIn.New.Handler.Hint");
        }
        
        public string GetResource() {
            return ResourceFormatter.GetString("AIS.SnapIn.New.Handler.Hint");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return ResourceFormatter.GetString("AIS.SnapIn.New.Handler.Hint");
            }
            else {
                return ResourceFormatter.GetString("AIS.SnapIn.New.Handler.Hint", args);
            }
        }
    }
}
