namespace ch.AlraBex.Lantaria.Xnp.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Strings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Strings() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Xnp.Properties.Strings", typeof(Strings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string EmemError_FailedToGetDataPacketDescription {
            get {
                return ResourceManager.GetString("EmemError_FailedToGetDataPacketDescription", resourceCulture);
            }
        }
        
        internal static string EmemErrorMessage_ExtractingDataFailedForDevice_FmtStr {
            get {
                return ResourceManager.GetString("EmemErrorMessage_ExtractingDataFailedForDevice_FmtStr", resourceCulture);
            }
        }
        
        internal static string EmemErrorMessage_NotSupportedParameter {
            get {
                return ResourceManager.GetString("EmemErrorMessage_NotSupportedParameter", resourceCulture);
            }
        }
        
        internal static string EmemErrorMessage_ParameterNotSupportedDueToControllerRules {
            get {
                return ResourceManager.GetString("EmemErrorMessage_ParameterNotSupportedDueToControllerRules", resourceCulture);
            }
        }
        
        internal static string EmemMessage_TranmissionOfDataNotSuccessfulFmt {
            get {
                return ResourceManager.GetString("EmemMessage_TranmissionOfDataNotSuccessfulFmt", resourceCulture);
            }
        }
    }
}
