namespace ch.AlraBex.Lantaria.Localization.Packages.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class MathematicalFunction {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal MathematicalFunction() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ch.AlraBex.Lantaria.Localization.Common.MathematicalFunction", typeof(MathematicalFunction).Assembly);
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
        
        /// <summary>
        ///   Looks up a localized string similar to Function.
        /// </summary>
        public static string Function {
            get {
                return ResourceManager.GetString("Function", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Max.
        /// </summary>
        public static string Max {
            get {
                return ResourceManager.GetString("Max", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Maximum (3(X); 2(XY)).
        /// </summary>
        public static string Max_FunctionFormat {
            get {
                return ResourceManager.GetString("Max_FunctionFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measurement A.
        /// </summary>
        public static string MeasurementA {
            get {
                return ResourceManager.GetString("MeasurementA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Measurement B.
        /// </summary>
        public static string MeasurementB {
            get {
                return ResourceManager.GetString("MeasurementB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Min.
        /// </summary>
        public static string Min {
            get {
                return ResourceManager.GetString("Min", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Minimum (3(X); 2(XY)).
        /// </summary>
        public static string Min_FunctionFormat {
            get {
                return ResourceManager.GetString("Min_FunctionFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS Subtraction.
        /// </summary>
        public static string RmsSubstraction {
            get {
                return ResourceManager.GetString("RmsSubstraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS Subtraction (3(X); 2(XY)).
        /// </summary>
        public static string RmsSubstraction_FunctionFormat {
            get {
                return ResourceManager.GetString("RmsSubstraction_FunctionFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS Sum.
        /// </summary>
        public static string RmsSum {
            get {
                return ResourceManager.GetString("RmsSum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to RMS Sum (3(X); 2(XY)).
        /// </summary>
        public static string RmsSum_FunctionFormat {
            get {
                return ResourceManager.GetString("RmsSum_FunctionFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Substraction.
        /// </summary>
        public static string Substraction {
            get {
                return ResourceManager.GetString("Substraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Substraction (3(X); 2(XY)).
        /// </summary>
        public static string Substraction_FunctionFormat {
            get {
                return ResourceManager.GetString("Substraction_FunctionFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sum.
        /// </summary>
        public static string Sum {
            get {
                return ResourceManager.GetString("Sum", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sum (3(X); 2(XY)).
        /// </summary>
        public static string Sum_FunctionFormat {
            get {
                return ResourceManager.GetString("Sum_FunctionFormat", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Undefined).
        /// </summary>
        public static string Undefined {
            get {
                return ResourceManager.GetString("Undefined", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to (Undefined).
        /// </summary>
        public static string Undefined_FunctionFormat {
            get {
                return ResourceManager.GetString("Undefined_FunctionFormat", resourceCulture);
            }
        }
    }
}
