namespace ch.AlraBex.Lantaria.Configuration.Xtran.AnalogOutputs
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class DmsXtranAnalogOutput {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DmsXtranAnalogOutput() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Lantaria.Dms.XTran.AnalogOutputs.DmsXtranAnalogOutput", typeof(DmsXtranAnalogOutput).Assembly);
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
        
        internal static string DmsXtranAnalogOutput_AcInput {
            get {
                return ResourceManager.GetString("DmsXtranAnalogOutput_AcInput", resourceCulture);
            }
        }
        
        internal static string DmsXtranAnalogOutput_AdvancedAcInputA {
            get {
                return ResourceManager.GetString("DmsXtranAnalogOutput_AdvancedAcInputA", resourceCulture);
            }
        }
        
        internal static string DmsXtranAnalogOutput_AdvancedAcInputB {
            get {
                return ResourceManager.GetString("DmsXtranAnalogOutput_AdvancedAcInputB", resourceCulture);
            }
        }
        
        internal static string DmsXtranAnalogOutput_DcInput {
            get {
                return ResourceManager.GetString("DmsXtranAnalogOutput_DcInput", resourceCulture);
            }
        }
        
        internal static string DmsXtranAnalogOutput_Maximum {
            get {
                return ResourceManager.GetString("DmsXtranAnalogOutput_Maximum", resourceCulture);
            }
        }
        
        internal static string DmsXtranAnalogOutput_Minimum {
            get {
                return ResourceManager.GetString("DmsXtranAnalogOutput_Minimum", resourceCulture);
            }
        }
        
        internal static string DmsXtranAnalogOutput_Offset {
            get {
                return ResourceManager.GetString("DmsXtranAnalogOutput_Offset", resourceCulture);
            }
        }
        
        internal static string DmsXtranAnalogOutput_SensitivityElectricalValue {
            get {
                return ResourceManager.GetString("DmsXtranAnalogOutput_SensitivityElectricalValue", resourceCulture);
            }
        }
        
        internal static string DmsXtranAnalogOutput_SensitivityPhysicalUnit {
            get {
                return ResourceManager.GetString("DmsXtranAnalogOutput_SensitivityPhysicalUnit", resourceCulture);
            }
        }
    }
}
