namespace ch.AlraBex.Lantaria.Localization.Common
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ServerManagement
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        internal ServerManagement()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if ((resourceMan == null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(typeof(ServerManagement).FullName, typeof(ServerManagement).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        public static string CymeDorServerIncompatibleVersion {
            get {
                return ResourceManager.GetString(nameof(CymeDorServerIncompatibleVersion), resourceCulture);
            }
        }

        public static string CymeDorServerNotAvailable {
            get {
                return ResourceManager.GetString(nameof(CymeDorServerNotAvailable), resourceCulture);
            }
        }

        public static string CymeDorServerNotReachable {
            get {
                return ResourceManager.GetString(nameof(CymeDorServerNotReachable), resourceCulture);
            }
        }

        public static string ErrorExecutionStepErrorMessage {
            get {
                return ResourceManager.GetString(nameof(ErrorExecutionStepErrorMessage), resourceCulture);
            }
        }

        public static string ErrorSaveAuthLevelMessage {
            get {
                return ResourceManager.GetString(nameof(ErrorSaveAuthLevelMessage), resourceCulture);
            }
        }

        public static string OperationCanceled {
            get {
                return ResourceManager.GetString(nameof(OperationCanceled), resourceCulture);
            }
        }

        public static string ServerNotAccessibleWithTheGivenParameters {
            get {
                return ResourceManager.GetString(nameof(ServerNotAccessibleWithTheGivenParameters), resourceCulture);
            }
        }

        public static string ServerSaveAsStep_ConnectToServer {
            get {
                return ResourceManager.GetString(nameof(ServerSaveAsStep_ConnectToServer), resourceCulture);
            }
        }

        public static string ServerSaveAsStep_CreateServerStorage {
            get {
                return ResourceManager.GetString(nameof(ServerSaveAsStep_CreateServerStorage), resourceCulture);
            }
        }

        public static string ServerSaveAsStep_SaveConfiguration {
            get {
                return ResourceManager.GetString(nameof(ServerSaveAsStep_SaveConfiguration), resourceCulture);
            }
        }

        public static string ServerSaveAsStep_StartServer {
            get {
                return ResourceManager.GetString(nameof(ServerSaveAsStep_StartServer), resourceCulture);
            }
        }
    }
}
