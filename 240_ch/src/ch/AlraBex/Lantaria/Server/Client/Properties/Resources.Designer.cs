namespace ch.AlraBex.Lantaria.Server.Client.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Server.Client.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string ClosingServerConfirmation {
            get {
                return ResourceManager.GetString("ClosingServerConfirmation", resourceCulture);
            }
        }
        
        public static string CommandLineError {
            get {
                return ResourceManager.GetString("CommandLineError", resourceCulture);
            }
        }
        
        public static string CommandLineErrorTitle {
            get {
                return ResourceManager.GetString("CommandLineErrorTitle", resourceCulture);
            }
        }
        
        public static string ErrorCannotAccessOptionsNow {
            get {
                return ResourceManager.GetString("ErrorCannotAccessOptionsNow", resourceCulture);
            }
        }
        
        public static string ErrorClosingServerIfNotRunning {
            get {
                return ResourceManager.GetString("ErrorClosingServerIfNotRunning", resourceCulture);
            }
        }
        
        public static string Error_PathTooLongMessage {
            get {
                return ResourceManager.GetString("Error_PathTooLongMessage", resourceCulture);
            }
        }
        
        public static string HdfNotValidOrAlreadyInUse {
            get {
                return ResourceManager.GetString("HdfNotValidOrAlreadyInUse", resourceCulture);
            }
        }
        
        public static string HdfVersionTooRecent {
            get {
                return ResourceManager.GetString("HdfVersionTooRecent", resourceCulture);
            }
        }
        
        public static string MessageBoxCaptionCloseCymeDorServer {
            get {
                return ResourceManager.GetString("MessageBoxCaptionCloseCymeDorServer", resourceCulture);
            }
        }
        
        public static string MessageBoxCaptionError {
            get {
                return ResourceManager.GetString("MessageBoxCaptionError", resourceCulture);
            }
        }
        
        public static string MessageBoxCaptionFatalErrorWhileLaunchingServer {
            get {
                return ResourceManager.GetString("MessageBoxCaptionFatalErrorWhileLaunchingServer", resourceCulture);
            }
        }
        
        public static string MessageBoxFatalErrorWhileLaunchingServer {
            get {
                return ResourceManager.GetString("MessageBoxFatalErrorWhileLaunchingServer", resourceCulture);
            }
        }
        
        public static string TheServerCannotBeStartedExceptionErrorMessage {
            get {
                return ResourceManager.GetString("TheServerCannotBeStartedExceptionErrorMessage", resourceCulture);
            }
        }
        
        public static string TheServerCannotBeStartedCheckLogFilesErrorMessage {
            get {
                return ResourceManager.GetString("TheServerCannotBeStartedCheckLogFilesErrorMessage", resourceCulture);
            }
        }
    }
}
