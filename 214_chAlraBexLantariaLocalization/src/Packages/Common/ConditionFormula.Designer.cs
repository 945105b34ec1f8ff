namespace ch.AlraBex.Lantaria.Localization.Packages.Common {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ConditionFormula {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ConditionFormula() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Packages.Common.ConditionFormula", typeof(ConditionFormula).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string CommandLine {
            get {
                return ResourceManager.GetString("CommandLine", resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsType_MachineStates {
            get {
                return ResourceManager.GetString("FormulaInputSettingsType_MachineStates", resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsType_MeasurementQuality {
            get {
                return ResourceManager.GetString("FormulaInputSettingsType_MeasurementQuality", resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsType_MeasurementSeverity {
            get {
                return ResourceManager.GetString("FormulaInputSettingsType_MeasurementSeverity", resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsType_MeasurementValue {
            get {
                return ResourceManager.GetString("FormulaInputSettingsType_MeasurementValue", resourceCulture);
            }
        }
        
        public static string TimeDelay {
            get {
                return ResourceManager.GetString("TimeDelay", resourceCulture);
            }
        }
    }
}
