namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    /// <summary>
    ///    Defines a resource class, which allows strongly typed resource lookups.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Cpu {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Cpu() {
        }
        
        /// <summary>
        ///    Retrieves the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(5703), typeof(Cpu).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///    Overrides the current thread's CurrentUICulture property for all
        ///    resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string CardName {
            get {
                return ResourceManager.GetString(StringTable.Get(4246), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_AddOn {
            get {
                return ResourceManager.GetString(StringTable.Get(7904), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_BaseSystem {
            get {
                return ResourceManager.GetString(StringTable.Get(7809), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_BootLoader {
            get {
                return ResourceManager.GetString(StringTable.Get(7513), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_TelvodexBoardAssembly {
            get {
                return ResourceManager.GetString(StringTable.Get(7525), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_TelvodexBoardPcb {
            get {
                return ResourceManager.GetString(StringTable.Get(7468), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_TelvodexHardware {
            get {
                return ResourceManager.GetString(StringTable.Get(7679), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_DevAddon {
            get {
                return ResourceManager.GetString(StringTable.Get(7603), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_IocRBaseBoardAssembly {
            get {
                return ResourceManager.GetString(StringTable.Get(7284), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_IocRBaseBoardPcb {
            get {
                return ResourceManager.GetString(StringTable.Get(7227), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_IocRHardware {
            get {
                return ResourceManager.GetString(StringTable.Get(7419), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_IocRPiggyBackAssembly {
            get {
                return ResourceManager.GetString(StringTable.Get(7335), resourceCulture);
            }
        }
        
        public static string CardVersions_ComponentId_IocRPiggyBackPcb {
            get {
                return ResourceManager.GetString(StringTable.Get(7034), resourceCulture);
            }
        }
        
        public static string CommandStatus_CardNotFound {
            get {
                return ResourceManager.GetString(StringTable.Get(6973), resourceCulture);
            }
        }
        
        public static string CommandStatus_CpuLocked {
            get {
                return ResourceManager.GetString(StringTable.Get(7117), resourceCulture);
            }
        }
        
        public static string CommandStatus_ParsingError {
            get {
                return ResourceManager.GetString(StringTable.Get(7065), resourceCulture);
            }
        }
        
        public static string DataInterfaceConnector_NotConfigured {
            get {
                return ResourceManager.GetString(StringTable.Get(6781), resourceCulture);
            }
        }
        
        public static string ErrorCymeDorConfigTooBig {
            get {
                return ResourceManager.GetString(StringTable.Get(6694), resourceCulture);
            }
        }
        
        public static string FieldbusConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(6909), resourceCulture);
            }
        }
        
        public static string FieldbusConfigurationDefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(6808), resourceCulture);
            }
        }
        
        public static string FieldbusConfigurationModified {
            get {
                return ResourceManager.GetString(StringTable.Get(6843), resourceCulture);
            }
        }
        
        public static string FieldbusConfigurations {
            get {
                return ResourceManager.GetString(StringTable.Get(6418), resourceCulture);
            }
        }
        
        public static string FieldBusType_Custom {
            get {
                return ResourceManager.GetString(StringTable.Get(6578), resourceCulture);
            }
        }
        
        public static string FieldBusType_Mirrored {
            get {
                return ResourceManager.GetString(StringTable.Get(3671), resourceCulture);
            }
        }
        
        public static string ProtocolErrorWithStatus_AcquisitionServer {
            get {
                return ResourceManager.GetString(StringTable.Get(3707), resourceCulture);
            }
        }
        
        public static string ProtocolErrorWithStatus_Fieldbus {
            get {
                return ResourceManager.GetString(StringTable.Get(3640), resourceCulture);
            }
        }
        
        public static string ProtocolErrorWithStatus_Reconfigure {
            get {
                return ResourceManager.GetString(StringTable.Get(3734), resourceCulture);
            }
        }
        
        public static string ProtocolErrorWithStatus_CymeDor {
            get {
                return ResourceManager.GetString(StringTable.Get(3754), resourceCulture);
            }
        }
        
        public static string ProtocolErrorWithStatusAndMessage_AcquisitionServer {
            get {
                return ResourceManager.GetString(StringTable.Get(3433), resourceCulture);
            }
        }
        
        public static string ProtocolErrorWithStatusAndMessage_Fieldbus {
            get {
                return ResourceManager.GetString(StringTable.Get(14277), resourceCulture);
            }
        }
        
        public static string ProtocolErrorWithStatusAndMessage_Reconfigure {
            get {
                return ResourceManager.GetString(StringTable.Get(14245), resourceCulture);
            }
        }
        
        public static string ProtocolErrorWithStatusAndMessage_CymeDor {
            get {
                return ResourceManager.GetString(StringTable.Get(13948), resourceCulture);
            }
        }
        
        public static string TheCpumFieldbusConfigurationCannotMirrorItsOwnConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(14054), resourceCulture);
            }
        }
        
        public static string TheMirroredCPUMDeviceMustHaveACustomFileFieldbusConfiguration {
            get {
                return ResourceManager.GetString(StringTable.Get(14349), resourceCulture);
            }
        }
        
        public static string ThereIsNoCPUMToMirror {
            get {
                return ResourceManager.GetString(StringTable.Get(14531), resourceCulture);
            }
        }
        
        public static string TooManyCpuDeviceInSystem {
            get {
                return ResourceManager.GetString(StringTable.Get(14585), resourceCulture);
            }
        }
    }
}
