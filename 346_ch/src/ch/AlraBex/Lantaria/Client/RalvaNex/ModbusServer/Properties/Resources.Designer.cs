using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Properties {
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode]
    [CompilerGenerated]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static string CommunicationMonitoringDisplayName {
            get {
                return ResourceManager.GetString("CommunicationMonitoringDisplayName", resourceCulture);
            }
        }
        
        internal static string ConnectServer_Text {
            get {
                return ResourceManager.GetString("ConnectServer_Text", resourceCulture);
            }
        }
        
        internal static string DisconnectServer_Text {
            get {
                return ResourceManager.GetString("DisconnectServer_Text", resourceCulture);
            }
        }
        
        internal static string ImportServerConfiguration_Text {
            get {
                return ResourceManager.GetString("ImportServerConfiguration_Text", resourceCulture);
            }
        }
        
        internal static string ModifyServerConfiguration_Text {
            get {
                return ResourceManager.GetString("ModifyServerConfiguration_Text", resourceCulture);
            }
        }
        
        internal static string NotConfigured {
            get {
                return ResourceManager.GetString("NotConfigured", resourceCulture);
            }
        }
        
        internal static string NotConfiguredEntityDoesNotExistAnymore {
            get {
                return ResourceManager.GetString("NotConfiguredEntityDoesNotExistAnymore", resourceCulture);
            }
        }
        
        internal static string ServerNotConnected {
            get {
                return ResourceManager.GetString("ServerNotConnected", resourceCulture);
            }
        }
        
        internal static string StopServer_Text {
            get {
                return ResourceManager.GetString("StopServer_Text", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap ServerIcon {
            get {
                object obj = ResourceManager.GetObject("ServerIcon", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
