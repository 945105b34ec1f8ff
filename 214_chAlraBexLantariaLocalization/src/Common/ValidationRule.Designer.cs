namespace ch.AlraBex.Lantaria.Localization.Common {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ValidationRule {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ValidationRule() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(65118), typeof(ValidationRule).Assembly);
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
        
        public static string DefinedInSuffixValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(64083), resourceCulture);
            }
        }
        
        public static string EnumerableCountValidationCountValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(64106), resourceCulture);
            }
        }
        
        public static string EnumerableCountValidationMaximumCountValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(64043), resourceCulture);
            }
        }
        
        public static string EnumerableCountValidationMinimumCountValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(64128), resourceCulture);
            }
        }
        
        public static string EnumerableValidationNullValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(63840), resourceCulture);
            }
        }
        
        public static string EnumerableValidationReferenceUniqueValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(63936), resourceCulture);
            }
        }
        
        public static string EnumerableValidationUniqueValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(63881), resourceCulture);
            }
        }
        
        public static string HostNameOrIpAddressValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(63557), resourceCulture);
            }
        }
        
        public static string IsEnumerableContainsAllReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(63639), resourceCulture);
            }
        }
        
        public static string IsEnumerableContainsOneReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(59229), resourceCulture);
            }
        }
        
        public static string IsEnumerableDoesNotContainsReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(59274), resourceCulture);
            }
        }
        
        public static string IsEnumerableEqualsReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(58952), resourceCulture);
            }
        }
        
        public static string IsEnumerableEquivalentReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(58887), resourceCulture);
            }
        }
        
        public static string IsEnumerableUniqueInReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(59102), resourceCulture);
            }
        }
        
        public static string IsNotInRangeValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(59031), resourceCulture);
            }
        }
        
        public static string IsNotNullValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(58085), resourceCulture);
            }
        }
        
        public static string IsUserIdIsValidValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(57733), resourceCulture);
            }
        }
        
        public static string IsValueEqualsConstantValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(57369), resourceCulture);
            }
        }
        
        public static string IsValueEqualsReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(57390), resourceCulture);
            }
        }
        
        public static string IsValueGreaterOrEqualsThanReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(57598), resourceCulture);
            }
        }
        
        public static string IsValueGreaterThanReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(57533), resourceCulture);
            }
        }
        
        public static string IsValueLessOrEqualsThanReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(61256), resourceCulture);
            }
        }
        
        public static string IsValueLessThanReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(61186), resourceCulture);
            }
        }
        
        public static string IsValueNotEqualsConstantValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(61404), resourceCulture);
            }
        }
        
        public static string IsValueNotEqualsReferenceValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(61422), resourceCulture);
            }
        }
        
        public static string StringEmptyValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(61371), resourceCulture);
            }
        }
        
        public static string StringTooLongValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(60998), resourceCulture);
            }
        }
        
        public static string StringTooShortValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(61039), resourceCulture);
            }
        }
        
        public static string ValueNotAllowedValidation_DefaultMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(60983), resourceCulture);
            }
        }
    }
}
