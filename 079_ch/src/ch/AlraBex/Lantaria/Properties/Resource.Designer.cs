namespace ch.AlraBex.Lantaria.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resource {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;
		#region Constructor

        internal Resource() {
        }
        #endregion

        #region Properties

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(19650), typeof(Resource).Assembly);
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

        internal static string CmBand_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(18860), resourceCulture);
            }
        }

        internal static string CmScalarComponent_Amplitude {
            get {
                return ResourceManager.GetString(StringTable.Get(18788), resourceCulture);
            }
        }

        internal static string CmScalarComponent_Frequency {
            get {
                return ResourceManager.GetString(StringTable.Get(18763), resourceCulture);
            }
        }

        internal static string CmScalarComponent_Value {
            get {
                return ResourceManager.GetString(StringTable.Get(18710), resourceCulture);
            }
        }
        
        internal static string Comma {
            get {
                return ResourceManager.GetString(StringTable.Get(18702), resourceCulture);
            }
        }

        internal static string DataFlag_BadInputData {
            get {
                return ResourceManager.GetString(StringTable.Get(19165), resourceCulture);
            }
        }

        internal static string DataFlag_CalculationFailure {
            get {
                return ResourceManager.GetString(StringTable.Get(19107), resourceCulture);
            }
        }

        internal static string DataFlag_LineCountNotEqualsOnInputData {
            get {
                return ResourceManager.GetString(StringTable.Get(19413), resourceCulture);
            }
        }

        internal static string DataFlag_MissingInputData {
            get {
                return ResourceManager.GetString(StringTable.Get(19388), resourceCulture);
            }
        }

        internal static string DataFlag_None {
            get {
                return ResourceManager.GetString(StringTable.Get(16850), resourceCulture);
            }
        }

        internal static string DataFlag_OutOfScale {
            get {
                return ResourceManager.GetString(StringTable.Get(16801), resourceCulture);
            }
        }

        internal static string DataFlag_SamplingSettingsNotEqualsOnInputData {
            get {
                return ResourceManager.GetString(StringTable.Get(17125), resourceCulture);
            }
        }

        internal static string DataFlag_SpeedNotEqualsOnInputData {
            get {
                return ResourceManager.GetString(StringTable.Get(17058), resourceCulture);
            }
        }
        
        internal static string DataFlag_UncertainInputData {
            get {
                return ResourceManager.GetString(StringTable.Get(17015), resourceCulture);
            }
        }

        internal static string Msg_ExtractionEntityDataTypeInvalid {
            get {
                return ResourceManager.GetString(StringTable.Get(16962), resourceCulture);
            }
        }

        internal static string Msg_ExtractionNoEntities {
            get {
                return ResourceManager.GetString(StringTable.Get(16934), resourceCulture);
            }
        }

        internal static string Msg_ExtractionRangeInvalid {
            get {
                return ResourceManager.GetString(StringTable.Get(16927), resourceCulture);
            }
        }

        internal static string Msg_ExtractionRectifierInvalid {
            get {
                return ResourceManager.GetString(StringTable.Get(17352), resourceCulture);
            }
        }

        internal static string Msg_ExtractionsZero {
            get {
                return ResourceManager.GetString(StringTable.Get(17323), resourceCulture);
            }
        }

        internal static string SpectrumFunction_Avg {
            get {
                return ResourceManager.GetString(StringTable.Get(17259), resourceCulture);
            }
        }

        internal static string SpectrumFunction_Max {
            get {
                return ResourceManager.GetString(StringTable.Get(23715), resourceCulture);
            }
        }
        
        internal static string SpectrumFunction_Min {
            get {
                return ResourceManager.GetString(StringTable.Get(23673), resourceCulture);
            }
        }
        #endregion
    }
}
