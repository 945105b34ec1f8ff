namespace ch.AlraBex.Lantaria.Localization.Common {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class TransferFunctions {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal TransferFunctions() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(50283), typeof(TransferFunctions).Assembly);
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
        
        public static string GainConverterInputParametersGainInvalid {
            get {
                return ResourceManager.GetString(StringTable.Get(50211), resourceCulture);
            }
        }
        
        public static string GainSignalConverterExecutionIncorrectGain {
            get {
                return ResourceManager.GetString(StringTable.Get(50379), resourceCulture);
            }
        }
        
        public static string GainSignalConverterExecutionIncorrectOutputRangeUnit {
            get {
                return ResourceManager.GetString(StringTable.Get(50333), resourceCulture);
            }
        }
        
        public static string GainSignalConverterExecutionOutputMaxSaturation {
            get {
                return ResourceManager.GetString(StringTable.Get(50344), resourceCulture);
            }
        }
        
        public static string GainSignalConverterExecutionOutputMinSaturation {
            get {
                return ResourceManager.GetString(StringTable.Get(50040), resourceCulture);
            }
        }
        
        public static string LinearSignalConverterExecutionIncorrectInputRangeUnit {
            get {
                return ResourceManager.GetString(StringTable.Get(49928), resourceCulture);
            }
        }
        
        public static string LinearSignalConverterExecutionIncorrectInputUnit {
            get {
                return ResourceManager.GetString(StringTable.Get(50118), resourceCulture);
            }
        }
        
        public static string LinearSignalConverterExecutionIncorrectOutputRangeUnit {
            get {
                return ResourceManager.GetString(StringTable.Get(50065), resourceCulture);
            }
        }
        
        public static string LinearSignalConverterExecutionIncorrectOutputUnit {
            get {
                return ResourceManager.GetString(StringTable.Get(50094), resourceCulture);
            }
        }
        
        public static string LinearSignalConverterExecutionInputMaxSaturation {
            get {
                return ResourceManager.GetString(StringTable.Get(49784), resourceCulture);
            }
        }
        
        public static string LinearSignalConverterExecutionInputMinSaturation {
            get {
                return ResourceManager.GetString(StringTable.Get(49675), resourceCulture);
            }
        }
        
        public static string LinearSignalConverterExecutionOutputMaxSaturation {
            get {
                return ResourceManager.GetString(StringTable.Get(49882), resourceCulture);
            }
        }
        
        public static string LinearSignalConverterExecutionOutputMinSaturation {
            get {
                return ResourceManager.GetString(StringTable.Get(49812), resourceCulture);
            }
        }
        
        public static string LinearSignalConverterInputParametersSensitivityInvalid {
            get {
                return ResourceManager.GetString(StringTable.Get(49830), resourceCulture);
            }
        }
        
        public static string LinearSignalConverterInputParametersSensitivityNotSet {
            get {
                return ResourceManager.GetString(StringTable.Get(49535), resourceCulture);
            }
        }

        public static string TransferFunctionExecutionEngineCannotContinue {
            get {
                return ResourceManager.GetString(StringTable.Get(49461), resourceCulture);
            }
        }
    }
}
