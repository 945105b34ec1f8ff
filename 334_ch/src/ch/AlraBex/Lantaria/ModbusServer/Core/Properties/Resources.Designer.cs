namespace ch.AlraBex.Lantaria.ModbusServer.Core.Properties {
    using global::System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lantaria.ModbusServer.Core.Resources.PropertyNames.Resources", typeof(Resources).Assembly);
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
        
        internal static string Interfaces_Message_InterfaceStartedSuccessfully {
            get {
                return ResourceManager.GetString("Interfaces_Message_InterfaceStartedSuccessfully", resourceCulture);
            }
        }
        
        internal static string Interfaces_Message_InterfaceStartFailed {
            get {
                return ResourceManager.GetString("Interfaces_Message_InterfaceStartFailed", resourceCulture);
            }
        }
        
        internal static string Interfaces_SerialInterface_Description {
            get {
                return ResourceManager.GetString("Interfaces_SerialInterface_Description", resourceCulture);
            }
        }
        
        internal static string Interfaces_TcpInterface_Description {
            get {
                return ResourceManager.GetString("Interfaces_TcpInterface_Description", resourceCulture);
            }
        }
        
        internal static string Interfaces_UdpInterface_Description {
            get {
                return ResourceManager.GetString("Interfaces_UdpInterface_Description", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ClientConnected {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ClientConnected", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ClientDisconnected {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ClientDisconnected", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ConfigurationInvalidVersion {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ConfigurationInvalidVersion", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ConfigurationVersionCheckedSuccessfully {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ConfigurationVersionCheckedSuccessfully", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ConfigurationVersionCouldCauseProblems {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ConfigurationVersionCouldCauseProblems", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_GroupsCreatedSuccessfully {
            get {
                return ResourceManager.GetString("LantariaServer_Message_GroupsCreatedSuccessfully", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_GroupsCreationFailed {
            get {
                return ResourceManager.GetString("LantariaServer_Message_GroupsCreationFailed", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_GroupsRemovedSuccessfully {
            get {
                return ResourceManager.GetString("LantariaServer_Message_GroupsRemovedSuccessfully", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_GroupsRemoveFailed {
            get {
                return ResourceManager.GetString("LantariaServer_Message_GroupsRemoveFailed", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_GroupsStartedSuccessfully {
            get {
                return ResourceManager.GetString("LantariaServer_Message_GroupsStartedSuccessfully", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_GroupsStartFailed {
            get {
                return ResourceManager.GetString("LantariaServer_Message_GroupsStartFailed", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_GroupsStopFailed {
            get {
                return ResourceManager.GetString("LantariaServer_Message_GroupsStopFailed", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_GroupsStoppedSuccessfully {
            get {
                return ResourceManager.GetString("LantariaServer_Message_GroupsStoppedSuccessfully", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ServerConnectedSuccessfully {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ServerConnectedSuccessfully", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ServerConnectionFailed {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ServerConnectionFailed", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ServerConnectionRecovered {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ServerConnectionRecovered", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ServerDisconnected {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ServerDisconnected", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ServerDisconnectedSuccessfully {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ServerDisconnectedSuccessfully", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ServerDisconnectionFailed {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ServerDisconnectionFailed", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ServerFindFailed {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ServerFindFailed", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ServerFoundSuccessfully {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ServerFoundSuccessfully", resourceCulture);
            }
        }
        
        internal static string LantariaServer_Message_ValidationError {
            get {
                return ResourceManager.GetString("LantariaServer_Message_ValidationError", resourceCulture);
            }
        }
    
        internal static string ExMsg_ConsistencyCheckCanOnlyBeDoneAtInitialization {
            get {
                return ResourceManager.GetString("ExMsg_ConsistencyCheckCanOnlyBeDoneAtInitialization", resourceCulture);
            }
        }
        
        internal static string Message_Global_NoDataEntityDefined {
            get {
                return ResourceManager.GetString("Message_Global_NoDataEntityDefined", resourceCulture);
            }
        }
    }
}
