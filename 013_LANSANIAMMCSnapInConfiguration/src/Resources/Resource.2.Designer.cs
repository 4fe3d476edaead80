namespace LANSANIA.MMC.SnapIn.Configuration.Resources {
    
    
    internal class Resource_PropertyPage_PredefinedMethods_CharacteristicsPage_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.PredefinedMethods.CharacteristicsPage.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.PredefinedMethods.CharacteristicsPage.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.PredefinedMethods.CharacteristicsPage.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.PredefinedMethods.CharacteristicsPage.Caption", args);
            }
        }
    }
    
    internal class Resource_PropertyPage_PredefinedMethods_PropertiesPage_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.PredefinedMethods.PropertiesPage.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.PredefinedMethods.PropertiesPage.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.PredefinedMethods.PropertiesPage.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.PredefinedMethods.PropertiesPage.Caption", args);
            }
        }
    }
    
    internal class Resource_PropertyPage_Process_ExecutionSettingsPropertyPage_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.Process.ExecutionSettingsPropertyPage.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.Process.ExecutionSettingsPropertyPage.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.Process.ExecutionSettingsPropertyPage.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.Process.ExecutionSettingsPropertyPage.Caption", args);
            }
        }
    }
    
    internal class Resource_PropertyPage_Processes_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.Processes.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.Processes.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.Processes.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.Processes.Caption", args);
            }
        }
    }
    
    internal class Resource_PropertyPage_Schedule_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPage.Schedule.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPage.Schedule.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPage.Schedule.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPage.Schedule.Caption", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_EventAgent_ProcessesMissing : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.EventAgent.ProcessesMissing");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.EventAgent.ProcessesMissing");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.EventAgent.ProcessesMissing");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.EventAgent.ProcessesMissing", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_EventAgent_ProcessesMissing_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.EventAgent.ProcessesMissing.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.EventAgent.ProcessesMissing.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.EventAgent.ProcessesMissing.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.EventAgent.ProcessesMissing.Caption", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethod_InvalidConstValues : IStringResource {
        
        public static string GetString(object arg0) {
            string i = "PropertyPages.PredefinedMethod.InvalidConstValues";
            object[] e = new object[] {
                    arg0};
            return CommonResourceFormatter.GetString(i, e);
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethod.InvalidConstValues");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethod.InvalidConstValues");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethod.InvalidConstValues", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethod_InvalidConstValues_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethod.InvalidConstValues.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethod.InvalidConstValues.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethod.InvalidConstValues.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethod.InvalidConstValues.Caption", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethod_Token : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethod.Token");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethod.Token");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethod.Token");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethod.Token", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_CharacteristicsPage_MainDescription_Journal : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.CharacteristicsPage.MainDescription.Journal");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.CharacteristicsPage.MainDescription.Journal");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.CharacteristicsPage.MainDescription.Journal");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.CharacteristicsPage.MainDescription.Journal", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_CharacteristicsPage_MainDescription_Query : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.CharacteristicsPage.MainDescription.Query");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.CharacteristicsPage.MainDescription.Query");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.CharacteristicsPage.MainDescription.Query");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.CharacteristicsPage.MainDescription.Query", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_Validation_ConstValue_MessageBox_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.ConstValue.MessageBox.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.ConstValue.MessageBox.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.ConstValue.MessageBox.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.ConstValue.MessageBox.Caption", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_Validation_ConstValue_MessageBox_Text : IStringResource {
        
        public static string GetString(object arg0) {
            string i = "PropertyPages.PredefinedMethods.Validation.ConstValue.MessageBox.Text";
            object[] e = new object[] {
                    arg0};
            return CommonResourceFormatter.GetString(i, e);
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.ConstValue.MessageBox.Text");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.ConstValue.MessageBox.Text");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.ConstValue.MessageBox.Text", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityCreationFailed : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityCreationFailed");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityCreationFailed");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityCreationFailed");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityCreationFailed", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityProviderNotSelected : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityProviderNotSelected");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityProviderNotSelected");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityProviderNotSelected");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityProviderNotSelected", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityValueConvertFailed : IStringResource {
        
        public static string GetString(object arg0, object arg1, object arg2) {
            string i = "PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueConvertFailed";
            object[] e = new object[] {
                    arg0,
                    arg1,
                    arg2};
            return CommonResourceFormatter.GetString(i, e);
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueConvertFailed");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueConvertFailed");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueConvertFailed", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityValueNotEntered : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotEntered");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotEntered");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotEntered");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotEntered", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityValueNotExisting : IStringResource {
        
        public static string GetString(object arg0, object arg1) {
            string i = "PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotExisting";
            object[] e = new object[] {
                    arg0,
                    arg1};
            return CommonResourceFormatter.GetString(i, e);
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotExisting");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotExisting");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotExisting", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_Validation_Identity_IdentityValueNotSelected : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotSelected");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotSelected");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotSelected");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Identity.IdentityValueNotSelected", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_Validation_ParametersNotConfigured : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.ParametersNotConfigured");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.ParametersNotConfigured");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.ParametersNotConfigured");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.ParametersNotConfigured", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_Validation_Simple_ConstantValueConvertFailed : IStringResource {
        
        public static string GetString(object arg0, object arg1, object arg2) {
            string i = "PropertyPages.PredefinedMethods.Validation.Simple.ConstantValueConvertFailed";
            object[] e = new object[] {
                    arg0,
                    arg1,
                    arg2};
            return CommonResourceFormatter.GetString(i, e);
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Simple.ConstantValueConvertFailed");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Simple.ConstantValueConvertFailed");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Simple.ConstantValueConvertFailed", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_PredefinedMethods_Validation_Simple_ConstantValueMissing : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Simple.ConstantValueMissing");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Simple.ConstantValueMissing");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Simple.ConstantValueMissing");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.PredefinedMethods.Validation.Simple.ConstantValueMissing", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_Schedule_DaySelectionMissing : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.Schedule.DaySelectionMissing");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.Schedule.DaySelectionMissing");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.Schedule.DaySelectionMissing");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.Schedule.DaySelectionMissing", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_Schedule_DaySelectionMissing_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.Schedule.DaySelectionMissing.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.Schedule.DaySelectionMissing.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.Schedule.DaySelectionMissing.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.Schedule.DaySelectionMissing.Caption", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_Schedule_ProcessesMissing : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.Schedule.ProcessesMissing");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.Schedule.ProcessesMissing");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.Schedule.ProcessesMissing");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.Schedule.ProcessesMissing", args);
            }
        }
    }
    
    internal class Resource_PropertyPages_Schedule_ProcessesMissing_Caption : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("PropertyPages.Schedule.ProcessesMissing.Caption");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("PropertyPages.Schedule.ProcessesMissing.Caption");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("PropertyPages.Schedule.ProcessesMissing.Caption");
            }
            else {
                return CommonResourceFormatter.GetString("PropertyPages.Schedule.ProcessesMissing.Caption", args);
            }
        }
    }
    
    internal class Resource_Queries : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("Queries");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("Queries");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("Queries");
            }
            else {
                return CommonResourceFormatter.GetString("Queries", args);
            }
        }
    }
    
    internal class Resource_QueriesNode_ColumnHeader_IntegrationMethodConfigurable : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodConfigurable");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodConfigurable");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodConfigurable");
            }
            else {
                return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodConfigurable", args);
            }
        }
    }
    
    internal class Resource_QueriesNode_ColumnHeader_IntegrationMethodDescription : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodDescription");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodDescription");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodDescription");
            }
            else {
                return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodDescription", args);
            }
        }
    }
    
    internal class Resource_QueriesNode_ColumnHeader_IntegrationMethodName : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodName");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodName");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodName");
            }
            else {
                return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodName", args);
            }
        }
    }
    
    internal class Resource_QueriesNode_ColumnHeader_IntegrationMethodOrigin : IStringResource {
        
        public static string GetString() {
            return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodOrigin");
        }
        
        public string GetResource() {
            return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodOrigin");
        }
        
        public string GetResource(params object[] args) {
            if ((args == null)) {
                return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodOrigin");
            }
            else {
                return CommonResourceFormatter.GetString("QueriesNode.ColumnHeader.IntegrationMethodOrigin", args);
            }
        }
    }
}
