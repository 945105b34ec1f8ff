namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    
    
    [GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Relays {
        
        private static System.Resources.ResourceManager resourceMan;
        
        private static System.Globalization.CultureInfo resourceCulture;
        
        [System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Relays() {
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    System.Resources.ResourceManager temp = new System.Resources.ResourceManager(StringTable.Get(977), typeof(Relays).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
        public static System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string DescriptionLatchInput {
            get {
                return ResourceManager.GetString(StringTable.Get(3232), resourceCulture);
            }
        }
        
        public static string DescriptionNeNde {
            get {
                return ResourceManager.GetString(StringTable.Get(2910), resourceCulture);
            }
        }
        
        public static string FaultRelay_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(2889), resourceCulture);
            }
        }
        
        public static string FaultRelayInput_CardOrPowerSupplyFailure {
            get {
                return ResourceManager.GetString(StringTable.Get(2937), resourceCulture);
            }
        }
        
        public static string FaultRelayInput_CardOrSensorChainOrPowerSupplyFailure {
            get {
                return ResourceManager.GetString(StringTable.Get(2816), resourceCulture);
            }
        }
        
        public static string FaultRelayInput_Undefined {
            get {
                return ResourceManager.GetString(StringTable.Get(3069), resourceCulture);
            }
        }
        
        public static string Input {
            get {
                return ResourceManager.GetString(StringTable.Get(2997), resourceCulture);
            }
        }
        
        public static string InvertedInput {
            get {
                return ResourceManager.GetString(StringTable.Get(2641), resourceCulture);
            }
        }
        
        public static string InvertInput {
            get {
                return ResourceManager.GetString(StringTable.Get(2661), resourceCulture);
            }
        }
        
        public static string Mode {
            get {
                return ResourceManager.GetString(StringTable.Get(2575), resourceCulture);
            }
        }
        
        public static string Mpc4G2OutputsUsedAsRlc16SilRelayInput {
            get {
                return ResourceManager.GetString(StringTable.Get(2600), resourceCulture);
            }
        }
        
        public static string Mpc4G2SilOutputsUsedAsRlc16RelayInput {
            get {
                return ResourceManager.GetString(StringTable.Get(2708), resourceCulture);
            }
        }
        
        public static string Name {
            get {
                return ResourceManager.GetString(StringTable.Get(2384), resourceCulture);
            }
        }
        
        public static string NoInputSelected {
            get {
                return ResourceManager.GetString(StringTable.Get(15223), resourceCulture);
            }
        }
        
        public static string OrConditionOnlyOnNDERelay {
            get {
                return ResourceManager.GetString(StringTable.Get(15121), resourceCulture);
            }
        }
        
        public static string Relay_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(15143), resourceCulture);
            }
        }
        
        public static string RelayDefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(15309), resourceCulture);
            }
        }
        
        public static string RelayDrivenFromMultipleCards {
            get {
                return ResourceManager.GetString(StringTable.Get(15253), resourceCulture);
            }
        }
        
        public static string RelaySettings {
            get {
                return ResourceManager.GetString(StringTable.Get(15270), resourceCulture);
            }
        }
        
        public static string Rlc16LogicalFunctionCanOnlyBeUsedByOneRelay {
            get {
                return ResourceManager.GetString(StringTable.Get(14926), resourceCulture);
            }
        }
        
        public static string RLC16LogicalFunctionsIsNotSupportedBySafetyManual {
            get {
                return ResourceManager.GetString(StringTable.Get(14900), resourceCulture);
            }
        }
        
        public static string Rlc16SilInputFromMpc4G2SilConnectedViaRawBus {
            get {
                return ResourceManager.GetString(StringTable.Get(15046), resourceCulture);
            }
        }
    }
}
