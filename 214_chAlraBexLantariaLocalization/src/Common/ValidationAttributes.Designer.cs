namespace ch.AlraBex.Lantaria.Localization.Common {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ValidationAttributes {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ValidationAttributes() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(49627), typeof(ValidationAttributes).Assembly);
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
        
        public static string ComparePropertiesEquals {
            get {
                return ResourceManager.GetString(StringTable.Get(49564), resourceCulture);
            }
        }
        
        public static string ComparePropertiesGreater {
            get {
                return ResourceManager.GetString(StringTable.Get(49588), resourceCulture);
            }
        }
        
        public static string ComparePropertiesGreaterOrEquals {
            get {
                return ResourceManager.GetString(StringTable.Get(49583), resourceCulture);
            }
        }
        
        public static string ComparePropertiesIncompatibleValues {
            get {
                return ResourceManager.GetString("ComparePropertiesIncompatibleValues", resourceCulture);
            }
        }
        
        public static string ComparePropertiesLess {
            get {
                return ResourceManager.GetString(StringTable.Get(49230), resourceCulture);
            }
        }
        
        public static string ComparePropertiesLessOrEquals {
            get {
                return ResourceManager.GetString(StringTable.Get(49252), resourceCulture);
            }
        }
        
        public static string ComparePropertiesNotEquals {
            get {
                return ResourceManager.GetString(StringTable.Get(49178), resourceCulture);
            }
        }
        
        public static string ComparePropertiesOrPropertyPath {
            get {
                return ResourceManager.GetString("ComparePropertiesOrPropertyPath", resourceCulture);
            }
        }
        
        public static string ComparePropertiesOtherPropertyDoesntExistInThisWay {
            get {
                return ResourceManager.GetString("ComparePropertiesOtherPropertyDoesntExistInThisWay", resourceCulture);
            }
        }
        
        public static string ComparePropertiesOtherPropertyMustBeInBindable {
            get {
                return ResourceManager.GetString("ComparePropertiesOtherPropertyMustBeInBindable", resourceCulture);
            }
        }
        
        public static string ComparePropertiesPropertyDoesNotExist {
            get {
                return ResourceManager.GetString("ComparePropertiesPropertyDoesNotExist", resourceCulture);
            }
        }
        
        public static string ComparePropertiesPropertyValueIsNotComparable {
            get {
                return ResourceManager.GetString("ComparePropertiesPropertyValueIsNotComparable", resourceCulture);
            }
        }
        
        public static string ComparePropertiesValueIsNotComparable {
            get {
                return ResourceManager.GetString("ComparePropertiesValueIsNotComparable", resourceCulture);
            }
        }
        
        public static string DurationMustBeGreaterThan {
            get {
                return ResourceManager.GetString(StringTable.Get(49215), resourceCulture);
            }
        }
        
        public static string DurationMustBeLessThan {
            get {
                return ResourceManager.GetString(StringTable.Get(49361), resourceCulture);
            }
        }
        
        public static string FolderAlreadyExists {
            get {
                return ResourceManager.GetString(StringTable.Get(49358), resourceCulture);
            }
        }
        
        public static string InvalidPath {
            get {
                return ResourceManager.GetString(StringTable.Get(49402), resourceCulture);
            }
        }
        
        public static string PhysicalValueRangeInvalid {
            get {
                return ResourceManager.GetString(StringTable.Get(49319), resourceCulture);
            }
        }
        
        public static string PhysicalValueRangeMaximumLessThan {
            get {
                return ResourceManager.GetString(StringTable.Get(53116), resourceCulture);
            }
        }
        
        public static string PhysicalValueRangeMinimumMoreThan {
            get {
                return ResourceManager.GetString(StringTable.Get(53022), resourceCulture);
            }
        }
        
        public static string PhysicalValueRangeNotFullySet {
            get {
                return ResourceManager.GetString(StringTable.Get(53048), resourceCulture);
            }
        }
        
        public static string ServerInstanceNameEmpty {
            get {
                return ResourceManager.GetString(StringTable.Get(52972), resourceCulture);
            }
        }
        
        public static string ServerInstanceNameInvalid {
            get {
                return ResourceManager.GetString(StringTable.Get(51767), resourceCulture);
            }
        }
        
        public static string ServerInstanceNameTooLong {
            get {
                return ResourceManager.GetString(StringTable.Get(51674), resourceCulture);
            }
        }
    }
}
