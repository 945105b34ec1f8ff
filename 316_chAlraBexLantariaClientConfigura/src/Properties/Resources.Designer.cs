namespace ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties {
    using System;
    
    
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Client.Configurator.Hydro.Properties.Resources", typeof(Resources).Assembly);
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
        
        internal static System.Drawing.Bitmap help {
            get {
                object obj = ResourceManager.GetObject("help", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static string DefaultPoleName {
            get {
                return ResourceManager.GetString("DefaultPoleName", resourceCulture);
            }
        }
        
        internal static string FrequencyUnit {
            get {
                return ResourceManager.GetString("FrequencyUnit", resourceCulture);
            }
        }
        
        internal static string HydroFluxProbePane_InputChannel {
            get {
                return ResourceManager.GetString("HydroFluxProbePane_InputChannel", resourceCulture);
            }
        }
        
        internal static string HydroFluxProbePane_State {
            get {
                return ResourceManager.GetString("HydroFluxProbePane_State", resourceCulture);
            }
        }
        
        internal static string HydroFluxProbePane_Waveform {
            get {
                return ResourceManager.GetString("HydroFluxProbePane_Waveform", resourceCulture);
            }
        }
        
        internal static string HydroProbeActionDescriptionName {
            get {
                return ResourceManager.GetString("HydroProbeActionDescriptionName", resourceCulture);
            }
        }
        
        internal static string InputChannelSelection_Title {
            get {
                return ResourceManager.GetString("InputChannelSelection_Title", resourceCulture);
            }
        }
        
        internal static string NominalSpeedFormat {
            get {
                return ResourceManager.GetString("NominalSpeedFormat", resourceCulture);
            }
        }
        
        internal static string Parameters_Name {
            get {
                return ResourceManager.GetString("Parameters_Name", resourceCulture);
            }
        }
        
        internal static string ProbeFormat {
            get {
                return ResourceManager.GetString("ProbeFormat", resourceCulture);
            }
        }
        
        internal static string WaveformSelection_Title {
            get {
                return ResourceManager.GetString("WaveformSelection_Title", resourceCulture);
            }
        }
    }
}
