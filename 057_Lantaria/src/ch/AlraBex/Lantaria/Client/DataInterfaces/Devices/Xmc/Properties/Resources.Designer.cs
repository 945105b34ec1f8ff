namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string EXC_INVALID_DWS_CONFIGURATION_XML {
            get {
                return ResourceManager.GetString("EXC_INVALID_DWS_CONFIGURATION_XML", resourceCulture);
            }
        }
        
        internal static string EXC_INVALID_XMCC_CONFIGURATION_XML {
            get {
                return ResourceManager.GetString("EXC_INVALID_XMCC_CONFIGURATION_XML", resourceCulture);
            }
        }
        
        internal static string ReaderResult_CommunicationError {
            get {
                return ResourceManager.GetString("ReaderResult_CommunicationError", resourceCulture);
            }
        }
        
        internal static string UNKNOWN_XMC_OR_XMV_TYPE_0_1 {
            get {
                return ResourceManager.GetString("UNKNOWN_XMC_OR_XMV_TYPE_0_1", resourceCulture);
            }
        }
        
        internal static string UNQUALIFIED_STATE {
            get {
                return ResourceManager.GetString("UNQUALIFIED_STATE", resourceCulture);
            }
        }
        
        internal static string UNSUPPORTED_NODE_PROVIDER_TYPE_0 {
            get {
                return ResourceManager.GetString("UNSUPPORTED_NODE_PROVIDER_TYPE_0", resourceCulture);
            }
        }
        
        internal static string UNSUPPORTED_NODE_TYPE_0 {
            get {
                return ResourceManager.GetString("UNSUPPORTED_NODE_TYPE_0", resourceCulture);
            }
        }
        
        internal static string XMC_DEVICE_DATA_INTERFACES_PROVIDER_NAME {
            get {
                return ResourceManager.GetString("XMC_DEVICE_DATA_INTERFACES_PROVIDER_NAME", resourceCulture);
            }
        }
        
        internal static string XMC_NAME {
            get {
                return ResourceManager.GetString("XMC_NAME", resourceCulture);
            }
        }
        
        internal static string XMC_NODE_PROVIDER_TYPE {
            get {
                return ResourceManager.GetString("XMC_NODE_PROVIDER_TYPE", resourceCulture);
            }
        }
        
        internal static string XMVS_NAME {
            get {
                return ResourceManager.GetString("XMVS_NAME", resourceCulture);
            }
        }
        
        internal static string XMVS_NODE_PROVIDER_TYPE {
            get {
                return ResourceManager.GetString("XMVS_NODE_PROVIDER_TYPE", resourceCulture);
            }
        }
        
        internal static string XMV_NAME {
            get {
                return ResourceManager.GetString("XMV_NAME", resourceCulture);
            }
        }
        
        internal static string XMV_NODE_PROVIDER_TYPE {
            get {
                return ResourceManager.GetString("XMV_NODE_PROVIDER_TYPE", resourceCulture);
            }
        }
        
        internal static string _FOR_THIS_PRODUCT_ {
            get {
                return ResourceManager.GetString("_FOR_THIS_PRODUCT_", resourceCulture);
            }
        }
        
        internal static string ReaderResult_ConfigurationNotValid {
            get {
                return ResourceManager.GetString("ReaderResult_ConfigurationNotValid", resourceCulture);
            }
        }
    }
}
