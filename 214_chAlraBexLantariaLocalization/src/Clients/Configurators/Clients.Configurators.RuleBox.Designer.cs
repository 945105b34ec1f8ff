namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Von der Klasse "StronglyTypedResourceBuilder" im Tool "ResGen" oder Visual Studio automatisch generiert.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class RuleBox {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RuleBox() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(61067), typeof(RuleBox).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Überschreibt die CurrentUICulture-Eigenschaft des aktuellen Threads für alle
        ///   Ressourcenzuordnungen, die diese stark typisierte Ressourcenklasse verwenden.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AddFunction {
            get {
                return ResourceManager.GetString(StringTable.Get(60750), resourceCulture);
            }
        }
        
        public static string AddInput {
            get {
                return ResourceManager.GetString(StringTable.Get(60156), resourceCulture);
            }
        }
        
        public static string ChangingDiagnosticRuleType {
            get {
                return ResourceManager.GetString(StringTable.Get(60135), resourceCulture);
            }
        }
        
        public static string ChangingFrequencyUnitForPhasor {
            get {
                return ResourceManager.GetString(StringTable.Get(60056), resourceCulture);
            }
        }
        
        public static string ChangingPhaseUnitForVector {
            get {
                return ResourceManager.GetString(StringTable.Get(60089), resourceCulture);
            }
        }
        
        public static string ChangingSelectedStateOfRule {
            get {
                return ResourceManager.GetString(StringTable.Get(59678), resourceCulture);
            }
        }
        
        public static string ChangingSeverityLevel {
            get {
                return ResourceManager.GetString(StringTable.Get(70237), resourceCulture);
            }
        }
        
        public static string ChangingTargetMeasurementOfRule {
            get {
                return ResourceManager.GetString(StringTable.Get(73296), resourceCulture);
            }
        }
        
        public static string CommandLineTooltip {
            get {
                return ResourceManager.GetString(StringTable.Get(73328), resourceCulture);
            }
        }
        
        public static string ConditionsTitle {
            get {
                return ResourceManager.GetString(StringTable.Get(73325), resourceCulture);
            }
        }
        
        public static string DeleteInput {
            get {
                return ResourceManager.GetString(StringTable.Get(73216), resourceCulture);
            }
        }
        
        public static string EvaluationResultTemplate {
            get {
                return ResourceManager.GetString(StringTable.Get(73268), resourceCulture);
            }
        }
        
        public static string EventsTitle {
            get {
                return ResourceManager.GetString(StringTable.Get(73263), resourceCulture);
            }
        }
        
        public static string ExpressionChanged {
            get {
                return ResourceManager.GetString(StringTable.Get(73427), resourceCulture);
            }
        }
        
        public static string FalseTestValue {
            get {
                return ResourceManager.GetString(StringTable.Get(73421), resourceCulture);
            }
        }
        
        public static string FrequencyUnit {
            get {
                return ResourceManager.GetString(StringTable.Get(73458), resourceCulture);
            }
        }
        
        public static string In {
            get {
                return ResourceManager.GetString(StringTable.Get(73440), resourceCulture);
            }
        }
        
        public static string InputsTitle {
            get {
                return ResourceManager.GetString(StringTable.Get(73453), resourceCulture);
            }
        }
        
        public static string IsIn {
            get {
                return ResourceManager.GetString(StringTable.Get(72777), resourceCulture);
            }
        }
        
        public static string NoCommonNodes {
            get {
                return ResourceManager.GetString(StringTable.Get(72820), resourceCulture);
            }
        }
        
        public static string PhaseUnit {
            get {
                return ResourceManager.GetString(StringTable.Get(72826), resourceCulture);
            }
        }
        
        public static string TestValue {
            get {
                return ResourceManager.GetString(StringTable.Get(72737), resourceCulture);
            }
        }
        
        public static string TimeDelayTooltip {
            get {
                return ResourceManager.GetString(StringTable.Get(72747), resourceCulture);
            }
        }
        
        public static string TrueTestValue {
            get {
                return ResourceManager.GetString(StringTable.Get(66873), resourceCulture);
            }
        }
    }
}
