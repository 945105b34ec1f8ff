namespace ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Properties {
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.SystemManager.Xmc.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string ErrorMsg_CardCantBeConnected {
            get {
                return ResourceManager.GetString("ErrorMsg_CardCantBeConnected", resourceCulture);
            }
        }
        
        internal static string XioCard {
            get {
                return ResourceManager.GetString("XioCard", resourceCulture);
            }
        }
        
        internal static string Xmc16Card {
            get {
                return ResourceManager.GetString("Xmc16Card", resourceCulture);
            }
        }
        
        internal static string Xmc16FirmwareFileFilter {
            get {
                return ResourceManager.GetString("Xmc16FirmwareFileFilter", resourceCulture);
            }
        }
        
        internal static string Xmc16FirmwareFolder {
            get {
                return ResourceManager.GetString("Xmc16FirmwareFolder", resourceCulture);
            }
        }
        
        internal static string Xmv16Card {
            get {
                return ResourceManager.GetString("Xmv16Card", resourceCulture);
            }
        }
        
        internal static string Xmvs16Card {
            get {
                return ResourceManager.GetString("Xmvs16Card", resourceCulture);
            }
        }
    }
}
