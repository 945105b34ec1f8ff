namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.GetModbusConfiguration {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class GetModbusConfigurationResources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GetModbusConfigurationResources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.GetModbusConfiguration.Get" +
                            "ModbusConfigurationResources", typeof(GetModbusConfigurationResources).Assembly);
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
        
        internal static string DescriptorText {
            get {
                return ResourceManager.GetString("DescriptorText", resourceCulture);
            }
        }
        
        internal static string ErrorDuringConnectionErrorMessage {
            get {
                return ResourceManager.GetString("ErrorDuringConnectionErrorMessage", resourceCulture);
            }
        }
        
        internal static string ErrorMessageBoxTitle {
            get {
                return ResourceManager.GetString("ErrorMessageBoxTitle", resourceCulture);
            }
        }
        
        internal static string ErrorOnTheModuleErrorMessage {
            get {
                return ResourceManager.GetString("ErrorOnTheModuleErrorMessage", resourceCulture);
            }
        }
        
        internal static string FileFilter {
            get {
                return ResourceManager.GetString("FileFilter", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ModbusIcon {
            get {
                object obj = ResourceManager.GetObject("ModbusIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string NoConfigurationSetErrorMessage {
            get {
                return ResourceManager.GetString("NoConfigurationSetErrorMessage", resourceCulture);
            }
        }
        
        internal static string SuccessMessage {
            get {
                return ResourceManager.GetString("SuccessMessage", resourceCulture);
            }
        }
        
        internal static string SuccessMessageBoxTitle {
            get {
                return ResourceManager.GetString("SuccessMessageBoxTitle", resourceCulture);
            }
        }
        
        internal static string UnknownErrorMessage {
            get {
                return ResourceManager.GetString("UnknownErrorMessage", resourceCulture);
            }
        }
        
        internal static string WarningMessageBoxTitle {
            get {
                return ResourceManager.GetString("WarningMessageBoxTitle", resourceCulture);
            }
        }
    }
}
