namespace ch.AlraBex.Lantaria.Generic {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class GenericValidationResultMessageProvider {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal GenericValidationResultMessageProvider() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Generic.GenericValidationResultMessageProvider", typeof(GenericValidationResultMessageProvider).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string cfgvalid_330BBD33_3710_4E74_8A24_1DC358810709_msg {
            get {
                return ResourceManager.GetString("cfgvalid_330BBD33_3710_4E74_8A24_1DC358810709_msg", resourceCulture);
            }
        }
        
        internal static string cfgvalid_4A413159_0BB4_45CE_AD66_C46D74F143B4_msg {
            get {
                return ResourceManager.GetString("cfgvalid_4A413159_0BB4_45CE_AD66_C46D74F143B4_msg", resourceCulture);
            }
        }
        
        internal static string cfgvalid_6501BD07_DA5A_4F3D_AD5A_E1E05600CAB0_msg {
            get {
                return ResourceManager.GetString("cfgvalid_6501BD07_DA5A_4F3D_AD5A_E1E05600CAB0_msg", resourceCulture);
            }
        }
        
        internal static string cfgvalid_7EFA2B08_58C8_4FA9_A8B6_CECD689C1E79_msg {
            get {
                return ResourceManager.GetString("cfgvalid_7EFA2B08_58C8_4FA9_A8B6_CECD689C1E79_msg", resourceCulture);
            }
        }
        
        internal static string cfgvalid_951ECFEA_47A1_4E80_978F_B6C7538F70A1_msg {
            get {
                return ResourceManager.GetString("cfgvalid_951ECFEA_47A1_4E80_978F_B6C7538F70A1_msg", resourceCulture);
            }
        }
        
        internal static string cfgvalid_BB8B435C_549E_41B5_BFDA_AD30D36E3698_msg {
            get {
                return ResourceManager.GetString("cfgvalid_BB8B435C_549E_41B5_BFDA_AD30D36E3698_msg", resourceCulture);
            }
        }
        
        internal static string cfgvalid_CB50E57B_4998_48FC_B665_C8FE8634650E_msg {
            get {
                return ResourceManager.GetString("cfgvalid_CB50E57B_4998_48FC_B665_C8FE8634650E_msg", resourceCulture);
            }
        }
        
        internal static string cfgvalid_CCD43357_A5B0_46C7_BF00_F5912E28A8E3_msg {
            get {
                return ResourceManager.GetString("cfgvalid_CCD43357_A5B0_46C7_BF00_F5912E28A8E3_msg", resourceCulture);
            }
        }
        
        internal static string cfgvalid_D4D9EC2B_00D5_446D_9FAA_83CBB0B8F38B_msg {
            get {
                return ResourceManager.GetString("cfgvalid_D4D9EC2B_00D5_446D_9FAA_83CBB0B8F38B_msg", resourceCulture);
            }
        }
        
        internal static string cfgvalid_E607D322_C6AB_4089_93E4_21DBA565F332_msg {
            get {
                return ResourceManager.GetString("cfgvalid_E607D322_C6AB_4089_93E4_21DBA565F332_msg", resourceCulture);
            }
        }
        
        internal static string cfgvalid_E6F737A5_7E7A_41E2_99D2_3B9EA2868CDD_msg {
            get {
                return ResourceManager.GetString("cfgvalid_E6F737A5_7E7A_41E2_99D2_3B9EA2868CDD_msg", resourceCulture);
            }
        }
    }
}
