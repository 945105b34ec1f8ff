namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources() {
        }

        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Standard.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap AccessRightsCategoryIcon {
            get {
                object obj = ResourceManager.GetObject("AccessRightsCategoryIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Action_CanceledByUser {
            get {
                return ResourceManager.GetString("Action_CanceledByUser", resourceCulture);
            }
        }

        internal static string Action_ErrorOccurred {
            get {
                return ResourceManager.GetString("Action_ErrorOccurred", resourceCulture);
            }
        }

        internal static string Action_ErrorsOccurred {
            get {
                return ResourceManager.GetString("Action_ErrorsOccurred", resourceCulture);
            }
        }

        internal static string ActionCategoryAccessRights {
            get {
                return ResourceManager.GetString("ActionCategoryAccessRights", resourceCulture);
            }
        }

        internal static string ActionCategoryComputer {
            get {
                return ResourceManager.GetString("ActionCategoryComputer", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ActionCategoryComputerIcon {
            get {
                object obj = ResourceManager.GetObject("ActionCategoryComputerIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ActionCategoryConfiguration {
            get {
                return ResourceManager.GetString("ActionCategoryConfiguration", resourceCulture);
            }
        }

        internal static string ActionCategoryDatabase {
            get {
                return ResourceManager.GetString("ActionCategoryDatabase", resourceCulture);
            }
        }

        internal static string ActionCategoryDiagnostics {
            get {
                return ResourceManager.GetString("ActionCategoryDiagnostics", resourceCulture);
            }
        }

        internal static string ActionCategoryLicensing {
            get {
                return ResourceManager.GetString("ActionCategoryLicensing", resourceCulture);
            }
        }

        internal static string ActionCategoryServerControl {
            get {
                return ResourceManager.GetString("ActionCategoryServerControl", resourceCulture);
            }
        }

        internal static string ActionCategoryServerManagement {
            get {
                return ResourceManager.GetString("ActionCategoryServerManagement", resourceCulture);
            }
        }

        internal static string CompressionControl_ActionBackup {
            get {
                return ResourceManager.GetString("CompressionControl_ActionBackup", resourceCulture);
            }
        }

        internal static string CompressionControl_ActionCopy {
            get {
                return ResourceManager.GetString("CompressionControl_ActionCopy", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap DatabaseCategoryIcon {
            get {
                object obj = ResourceManager.GetObject("DatabaseCategoryIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string DatabaseUpdate_TooOld {
            get {
                return ResourceManager.GetString("DatabaseUpdate_TooOld", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap DiagnosticsCategoryIcon {
            get {
                object obj = ResourceManager.GetObject("DiagnosticsCategoryIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Error_CustomToolRequired {
            get {
                return ResourceManager.GetString("Error_CustomToolRequired", resourceCulture);
            }
        }

        internal static string Error_LogReportFile {
            get {
                return ResourceManager.GetString("Error_LogReportFile", resourceCulture);
            }
        }

        internal static string Error_SummaryFile {
            get {
                return ResourceManager.GetString("Error_SummaryFile", resourceCulture);
            }
        }

        internal static string Error_TheNumberOfKeptOutputFilesMustBeBetween1AndN {
            get {
                return ResourceManager.GetString("Error_TheNumberOfKeptOutputFilesMustBeBetween1AndN", resourceCulture);
            }
        }

        internal static string Error_ThisOptionCannotBeActivatedSinceTheUseTimestampOptionWasNotSet {
            get {
                return ResourceManager.GetString("Error_ThisOptionCannotBeActivatedSinceTheUseTimestampOptionWasNotSet", resourceCulture);
            }
        }

        internal static string ExportLicenseDirectoryErrorMsg {
            get {
                return ResourceManager.GetString("ExportLicenseDirectoryErrorMsg", resourceCulture);
            }
        }

        internal static string ExportLicenseDirectoryErrorTitle {
            get {
                return ResourceManager.GetString("ExportLicenseDirectoryErrorTitle", resourceCulture);
            }
        }

        internal static string ExternalCommandLineEmpty_Msg {
            get {
                return ResourceManager.GetString("ExternalCommandLineEmpty_Msg", resourceCulture);
            }
        }

        internal static string ExternalCommandLineEmpty_Title {
            get {
                return ResourceManager.GetString("ExternalCommandLineEmpty_Title", resourceCulture);
            }
        }

        internal static string GetLicenseDetailsRemoteCommsErrorMsg {
            get {
                return ResourceManager.GetString("GetLicenseDetailsRemoteCommsErrorMsg", resourceCulture);
            }
        }

        internal static string GetLicenseDetailsRemoteGenericErrorMsg {
            get {
                return ResourceManager.GetString("GetLicenseDetailsRemoteGenericErrorMsg", resourceCulture);
            }
        }

        internal static string GettingTooltipInfo {
            get {
                return ResourceManager.GetString("GettingTooltipInfo", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap help {
            get {
                object obj = ResourceManager.GetObject("help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap HostIcon {
            get {
                object obj = ResourceManager.GetObject("HostIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string HostNodeToolTipHostNotReachable {
            get {
                return ResourceManager.GetString("HostNodeToolTipHostNotReachable", resourceCulture);
            }
        }

        internal static string HostNodeToolTipHostServiceNotFound {
            get {
                return ResourceManager.GetString("HostNodeToolTipHostServiceNotFound", resourceCulture);
            }
        }

        internal static string HostNodeToolTipOtherError {
            get {
                return ResourceManager.GetString("HostNodeToolTipOtherError", resourceCulture);
            }
        }

        internal static string HostNodeToolTipVersionIncompatible {
            get {
                return ResourceManager.GetString("HostNodeToolTipVersionIncompatible", resourceCulture);
            }
        }

        internal static string HostServiceName {
            get {
                return ResourceManager.GetString("HostServiceName", resourceCulture);
            }
        }

        internal static string HostServicePane_DataSourceUnknown {
            get {
                return ResourceManager.GetString("HostServicePane_DataSourceUnknown", resourceCulture);
            }
        }

        internal static string HostServicePane_HostServiceIncompatible {
            get {
                return ResourceManager.GetString("HostServicePane_HostServiceIncompatible", resourceCulture);
            }
        }

        internal static string HostServicePane_HostServiceNotInstalled {
            get {
                return ResourceManager.GetString("HostServicePane_HostServiceNotInstalled", resourceCulture);
            }
        }

        internal static string HostServicePane_Name {
            get {
                return ResourceManager.GetString("HostServicePane_Name", resourceCulture);
            }
        }

        internal static string HostServicePane_ServiceName {
            get {
                return ResourceManager.GetString("HostServicePane_ServiceName", resourceCulture);
            }
        }

        internal static string HostServicePane_ServiceNameUnknown {
            get {
                return ResourceManager.GetString("HostServicePane_ServiceNameUnknown", resourceCulture);
            }
        }

        internal static string HostServicePane_Status {
            get {
                return ResourceManager.GetString("HostServicePane_Status", resourceCulture);
            }
        }

        internal static string HostServicePane_StatusConsoleStarted {
            get {
                return ResourceManager.GetString("HostServicePane_StatusConsoleStarted", resourceCulture);
            }
        }

        internal static string HostServicePane_StatusNotInstalled {
            get {
                return ResourceManager.GetString("HostServicePane_StatusNotInstalled", resourceCulture);
            }
        }

        internal static string HostServicePane_StatusStarted {
            get {
                return ResourceManager.GetString("HostServicePane_StatusStarted", resourceCulture);
            }
        }

        internal static string HostServicePane_StatusStarting {
            get {
                return ResourceManager.GetString("HostServicePane_StatusStarting", resourceCulture);
            }
        }

        internal static string HostServicePane_StatusStopped {
            get {
                return ResourceManager.GetString("HostServicePane_StatusStopped", resourceCulture);
            }
        }

        internal static string HostServicePane_StatusStopping {
            get {
                return ResourceManager.GetString("HostServicePane_StatusStopping", resourceCulture);
            }
        }

        internal static string HostServicePane_StatusUnknown {
            get {
                return ResourceManager.GetString("HostServicePane_StatusUnknown", resourceCulture);
            }
        }

        internal static string HostServicePane_StatusUnreachable {
            get {
                return ResourceManager.GetString("HostServicePane_StatusUnreachable", resourceCulture);
            }
        }

        internal static string HostServicePane_Version {
            get {
                return ResourceManager.GetString("HostServicePane_Version", resourceCulture);
            }
        }

        internal static string HostServicePane_VersionUnknown {
            get {
                return ResourceManager.GetString("HostServicePane_VersionUnknown", resourceCulture);
            }
        }

        internal static string HostServicePane_VersionUnknownRestart {
            get {
                return ResourceManager.GetString("HostServicePane_VersionUnknownRestart", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap hoststopped {
            get {
                object obj = ResourceManager.GetObject("hoststopped", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap LicensingCategoryIcon {
            get {
                object obj = ResourceManager.GetObject("LicensingCategoryIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string LiveStateSubscriptionError {
            get {
                return ResourceManager.GetString("LiveStateSubscriptionError", resourceCulture);
            }
        }

        internal static string NextButtonFinish {
            get {
                return ResourceManager.GetString("NextButtonFinish", resourceCulture);
            }
        }

        internal static string NoActiveConfiguration {
            get {
                return ResourceManager.GetString("NoActiveConfiguration", resourceCulture);
            }
        }

        internal static string Operation_Error {
            get {
                return ResourceManager.GetString("Operation_Error", resourceCulture);
            }
        }

        internal static string Operation_Finished {
            get {
                return ResourceManager.GetString("Operation_Finished", resourceCulture);
            }
        }

        internal static string Operation_InProgress {
            get {
                return ResourceManager.GetString("Operation_InProgress", resourceCulture);
            }
        }

        internal static string Operation_PercentComplete {
            get {
                return ResourceManager.GetString("Operation_PercentComplete", resourceCulture);
            }
        }

        internal static string Operation_Waiting {
            get {
                return ResourceManager.GetString("Operation_Waiting", resourceCulture);
            }
        }

        internal static string ServerAlreadyRegisteredErrorMsg {
            get {
                return ResourceManager.GetString("ServerAlreadyRegisteredErrorMsg", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ServerControlCategoryIcon {
            get {
                object obj = ResourceManager.GetObject("ServerControlCategoryIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ServerIcon {
            get {
                object obj = ResourceManager.GetObject("ServerIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ServerManagementServiceErrorMsg {
            get {
                return ResourceManager.GetString("ServerManagementServiceErrorMsg", resourceCulture);
            }
        }

        internal static string ServerOverviewLocalClock {
            get {
                return ResourceManager.GetString("ServerOverviewLocalClock", resourceCulture);
            }
        }

        internal static string ServerOverviewNtp {
            get {
                return ResourceManager.GetString("ServerOverviewNtp", resourceCulture);
            }
        }

        internal static string ServerOverviewUnknownSetting {
            get {
                return ResourceManager.GetString("ServerOverviewUnknownSetting", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap ServersManagementCategoryIcon {
            get {
                object obj = ResourceManager.GetObject("ServersManagementCategoryIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ServiceControlTimeoutMsg {
            get {
                return ResourceManager.GetString("ServiceControlTimeoutMsg", resourceCulture);
            }
        }

        internal static string ServiceControlTitle {
            get {
                return ResourceManager.GetString("ServiceControlTitle", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap StandardCategoryIcon {
            get {
                object obj = ResourceManager.GetObject("StandardCategoryIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string Text_Newest {
            get {
                return ResourceManager.GetString("Text_Newest", resourceCulture);
            }
        }

        internal static string Text_Oldest {
            get {
                return ResourceManager.GetString("Text_Oldest", resourceCulture);
            }
        }

        internal static string UserLevel_Label {
            get {
                return ResourceManager.GetString("UserLevel_Label", resourceCulture);
            }
        }

        internal static System.Drawing.Bitmap LantariaServerIcon {
            get {
                object obj = ResourceManager.GetObject("LantariaServerIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string LantariaTreeListNodeButtonSubItem_Start {
            get {
                return ResourceManager.GetString("LantariaTreeListNodeButtonSubItem_Start", resourceCulture);
            }
        }

        internal static string LantariaTreeListNodeButtonSubItem_Stop {
            get {
                return ResourceManager.GetString("LantariaTreeListNodeButtonSubItem_Stop", resourceCulture);
            }
        }
        
        internal static string ChannelError {
            get {
                return ResourceManager.GetString("ChannelError", resourceCulture);
            }
        }
        
        internal static string ErrorInstanceNameAlreadyExists {
            get {
                return ResourceManager.GetString("ErrorInstanceNameAlreadyExists", resourceCulture);
            }
        }
        
        internal static string HostStartService_Text {
            get {
                return ResourceManager.GetString("HostStartService_Text", resourceCulture);
            }
        }
        
        internal static string HostStopService_Text {
            get {
                return ResourceManager.GetString("HostStopService_Text", resourceCulture);
            }
        }
        
        internal static string HostConnect_Text {
            get {
                return ResourceManager.GetString("HostConnect_Text", resourceCulture);
            }
        }
        
        internal static string HostDisconnect_Text {
            get {
                return ResourceManager.GetString("HostDisconnect_Text", resourceCulture);
            }
        }
        
        internal static string HostLogin_Text {
            get {
                return ResourceManager.GetString("HostLogin_Text", resourceCulture);
            }
        }
        
        internal static string HostLogout_Text {
            get {
                return ResourceManager.GetString("HostLogout_Text", resourceCulture);
            }
        }
        
        internal static string HostManageUsers_Text {
            get {
                return ResourceManager.GetString("HostManageUsers_Text", resourceCulture);
            }
        }
        
        internal static string HostSaveConfiguration_Text {
            get {
                return ResourceManager.GetString("HostSaveConfiguration_Text", resourceCulture);
            }
        }
        
        internal static string HostCreateNewServer_Text {
            get {
                return ResourceManager.GetString("HostCreateNewServer_Text", resourceCulture);
            }
        }
        
        internal static string HostSynchronizeLicense_Text {
            get {
                return ResourceManager.GetString("HostSynchronizeLicense_Text", resourceCulture);
            }
        }
        
        internal static string ServerConnect_Text {
            get {
                return ResourceManager.GetString("ServerConnect_Text", resourceCulture);
            }
        }
        
        internal static string ServerDisconnect_Text {
            get {
                return ResourceManager.GetString("ServerDisconnect_Text", resourceCulture);
            }
        }
        
        internal static string ServerLogin_Text {
            get {
                return ResourceManager.GetString("ServerLogin_Text", resourceCulture);
            }
        }
        
        internal static string ServerLogout_Text {
            get {
                return ResourceManager.GetString("ServerLogout_Text", resourceCulture);
            }
        }
        
        internal static string ServerStart_Text {
            get {
                return ResourceManager.GetString("ServerStart_Text", resourceCulture);
            }
        }
        
        internal static string ServerStop_Text {
            get {
                return ResourceManager.GetString("ServerStop_Text", resourceCulture);
            }
        }
        
        internal static string ServerRemove_Text {
            get {
                return ResourceManager.GetString("ServerRemove_Text", resourceCulture);
            }
        }
        
        internal static string ChangePassword_Text {
            get {
                return ResourceManager.GetString("ChangePassword_Text", resourceCulture);
            }
        }
    }
}
