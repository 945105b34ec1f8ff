namespace ch.AlraBex.Lantaria.OpcUa.Properties {
    using System.Globalization;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.OpcUa.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string MessageSecurityMode_None {
            get {
                return ResourceManager.GetString("MessageSecurityMode_None", resourceCulture);
            }
        }
        
        internal static string MessageSecurityMode_Sign {
            get {
                return ResourceManager.GetString("MessageSecurityMode_Sign", resourceCulture);
            }
        }
        
        internal static string MessageSecurityMode_SignAndEncrypt {
            get {
                return ResourceManager.GetString("MessageSecurityMode_SignAndEncrypt", resourceCulture);
            }
        }
        
        internal static string OpcUaImport_ProcessingBlock_NameWasAlreadyExistingDuplicate {
            get {
                return ResourceManager.GetString("OpcUaImport_ProcessingBlock_NameWasAlreadyExistingDuplicate", resourceCulture);
            }
        }
        
        internal static string OpcUaImport_ProcessingBlock_NameWasAlreadyExistingUpdate {
            get {
                return ResourceManager.GetString("OpcUaImport_ProcessingBlock_NameWasAlreadyExistingUpdate", resourceCulture);
            }
        }
        
        internal static string OpcUaImport_ProcessingBlock_TooManyProcessingBlock {
            get {
                return ResourceManager.GetString("OpcUaImport_ProcessingBlock_TooManyProcessingBlock", resourceCulture);
            }
        }
        
        internal static string OpcUaImport_StatesGroup_NameWasAlreadyExistingDuplicate {
            get {
                return ResourceManager.GetString("OpcUaImport_StatesGroup_NameWasAlreadyExistingDuplicate", resourceCulture);
            }
        }
        
        internal static string OpcUaImport_StatesGroup_NameWasAlreadyExistingUpdate {
            get {
                return ResourceManager.GetString("OpcUaImport_StatesGroup_NameWasAlreadyExistingUpdate", resourceCulture);
            }
        }
        
        internal static string OpcUaImport_StatesGroup_TooManyStatesGroup {
            get {
                return ResourceManager.GetString("OpcUaImport_StatesGroup_TooManyStatesGroup", resourceCulture);
            }
        }
        
        internal static string OpcUaQualitySeverity_Bad {
            get {
                return ResourceManager.GetString("OpcUaQualitySeverity_Bad", resourceCulture);
            }
        }
        
        internal static string OpcUaQualitySeverity_Good {
            get {
                return ResourceManager.GetString("OpcUaQualitySeverity_Good", resourceCulture);
            }
        }
        
        internal static string OpcUaQualitySeverity_Reserved {
            get {
                return ResourceManager.GetString("OpcUaQualitySeverity_Reserved", resourceCulture);
            }
        }
        
        internal static string OpcUaQualitySeverity_Uncertain {
            get {
                return ResourceManager.GetString("OpcUaQualitySeverity_Uncertain", resourceCulture);
            }
        }
        
        internal static string ScalarComponent_Value {
            get {
                return ResourceManager.GetString("ScalarComponent_Value", resourceCulture);
            }
        }
        
        internal static string SecurityPolicy_Aes128Sha256RsaOaep {
            get {
                return ResourceManager.GetString("SecurityPolicy_Aes128Sha256RsaOaep", resourceCulture);
            }
        }
        
        internal static string SecurityPolicy_Aes256Sha256RsaPss {
            get {
                return ResourceManager.GetString("SecurityPolicy_Aes256Sha256RsaPss", resourceCulture);
            }
        }
        
        internal static string SecurityPolicy_Basic128Rsa15 {
            get {
                return ResourceManager.GetString("SecurityPolicy_Basic128Rsa15", resourceCulture);
            }
        }
        
        internal static string SecurityPolicy_Basic256 {
            get {
                return ResourceManager.GetString("SecurityPolicy_Basic256", resourceCulture);
            }
        }
        
        internal static string SecurityPolicy_Basic256Sha256 {
            get {
                return ResourceManager.GetString("SecurityPolicy_Basic256Sha256", resourceCulture);
            }
        }
        
        internal static string SecurityPolicy_None {
            get {
                return ResourceManager.GetString("SecurityPolicy_None", resourceCulture);
            }
        }
        
        internal static string Timestamping_OpcUaServerTimestamp {
            get {
                return ResourceManager.GetString("Timestamping_OpcUaServerTimestamp", resourceCulture);
            }
        }
        
        internal static string Timestamping_OpcUaSourceTimestamp {
            get {
                return ResourceManager.GetString("Timestamping_OpcUaSourceTimestamp", resourceCulture);
            }
        }
        
        internal static string Timestamping_CymedorServerTimestamp {
            get {
                return ResourceManager.GetString("Timestamping_CymedorServerTimestamp", resourceCulture);
            }
        }
        
        internal static string GetValue_ArgumentException {
            get {
                return ResourceManager.GetString("GetValue_ArgumentException", resourceCulture);
            }
        }
        
        internal static string OpcUaImport_StatesGroup_StateEntitiesWithSameName {
            get {
                return ResourceManager.GetString("OpcUaImport_StatesGroup_StateEntitiesWithSameName", resourceCulture);
            }
        }
    }
}
