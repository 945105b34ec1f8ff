namespace ch.AlraBex.Lantaria.Localization.Packages.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Ce fichier "StronglyTypedResourceBuilder" a été généré automatiquement par la classe StronglyTypedResourceBuilder
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .resx, puis réexécutez ResGen
    // avec l'option /str ou recréez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DiagnosticRule {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DiagnosticRule() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(33104), typeof(DiagnosticRule).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Remplace la propriété CurrentUICulture du thread actuel pour toutes
        ///   les recherches de ressources à l'aide de cette classe de ressource fortement typée.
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
        
        public static string AlertSeverityCondition {
            get {
                return ResourceManager.GetString(StringTable.Get(33078), resourceCulture);
            }
        }
        
        public static string AlertSeverityEventMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(36397), resourceCulture);
            }
        }
        
        public static string ConditionFormulaShouldHaveCondition {
            get {
                return ResourceManager.GetString(StringTable.Get(35599), resourceCulture);
            }
        }
        
        public static string ConditionFormulaShouldHaveInputs {
            get {
                return ResourceManager.GetString(StringTable.Get(35627), resourceCulture);
            }
        }
        
        public static string DangerSeverityCondition {
            get {
                return ResourceManager.GetString(StringTable.Get(35786), resourceCulture);
            }
        }
        
        public static string DangerSeverityEventMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(35174), resourceCulture);
            }
        }
        
        public static string DataDiagnostic {
            get {
                return ResourceManager.GetString(StringTable.Get(35099), resourceCulture);
            }
        }
        
        public static string DiagnosticRuleGroup {
            get {
                return ResourceManager.GetString(StringTable.Get(35080), resourceCulture);
            }
        }
        
        public static string DiagnosticRuleGroupsRequireAtLeastOneSelectedMachineOrMachineTrainToBeEvaluated {
            get {
                return ResourceManager.GetString(StringTable.Get(35108), resourceCulture);
            }
        }
        
        public static string DiagnosticRuleName {
            get {
                return ResourceManager.GetString(StringTable.Get(35220), resourceCulture);
            }
        }
        
        public static string DiagnosticRules {
            get {
                return ResourceManager.GetString(StringTable.Get(35201), resourceCulture);
            }
        }
        
        public static string EventDefinitionNameAlert {
            get {
                return ResourceManager.GetString(StringTable.Get(35249), resourceCulture);
            }
        }
        
        public static string EventDefinitionNameDanger {
            get {
                return ResourceManager.GetString(StringTable.Get(35240), resourceCulture);
            }
        }
        
        public static string EventDefinitionNameInformation {
            get {
                return ResourceManager.GetString(StringTable.Get(34882), resourceCulture);
            }
        }
        
        public static string Formula {
            get {
                return ResourceManager.GetString(StringTable.Get(34915), resourceCulture);
            }
        }
        
        public static string Formula_Input {
            get {
                return ResourceManager.GetString(StringTable.Get(34923), resourceCulture);
            }
        }
        
        public static string Formula_MeasurementValueInputSettings {
            get {
                return ResourceManager.GetString(StringTable.Get(34841), resourceCulture);
            }
        }
        
        public static string FormulaCondition {
            get {
                return ResourceManager.GetString(StringTable.Get(34855), resourceCulture);
            }
        }
        
        public static string FormulaCondition_EventMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(35030), resourceCulture);
            }
        }
        
        public static string FormulaCondition_Expression {
            get {
                return ResourceManager.GetString(StringTable.Get(35060), resourceCulture);
            }
        }
        
        public static string FormulaCondition_Level {
            get {
                return ResourceManager.GetString(StringTable.Get(35048), resourceCulture);
            }
        }
        
        public static string FormulaConditions {
            get {
                return ResourceManager.GetString(StringTable.Get(46293), resourceCulture);
            }
        }
        
        public static string FormulaInputs {
            get {
                return ResourceManager.GetString(StringTable.Get(46279), resourceCulture);
            }
        }
        
        public static string FormulaInputSettings {
            get {
                return ResourceManager.GetString(StringTable.Get(46325), resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsMeasurementPhysicalQuantity {
            get {
                return ResourceManager.GetString(StringTable.Get(46304), resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsMeasurementQualifier {
            get {
                return ResourceManager.GetString(StringTable.Get(46266), resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsMeasurementQuality {
            get {
                return ResourceManager.GetString(StringTable.Get(45901), resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsMeasurementRelativePath {
            get {
                return ResourceManager.GetString(StringTable.Get(45930), resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsMeasurementSeverity {
            get {
                return ResourceManager.GetString(StringTable.Get(46048), resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsMeasurementUnit {
            get {
                return ResourceManager.GetString(StringTable.Get(48895), resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsTargetMachineState {
            get {
                return ResourceManager.GetString(StringTable.Get(48795), resourceCulture);
            }
        }
        
        public static string FormulaInputSettingsTestValue {
            get {
                return ResourceManager.GetString(StringTable.Get(48800), resourceCulture);
            }
        }
        
        public static string FormulaInputsFrequencyUnit {
            get {
                return ResourceManager.GetString(StringTable.Get(48604), resourceCulture);
            }
        }
        
        public static string FormulaInputsPhaseUnit {
            get {
                return ResourceManager.GetString(StringTable.Get(48625), resourceCulture);
            }
        }
        
        public static string FormulaInvalid {
            get {
                return ResourceManager.GetString(StringTable.Get(48622), resourceCulture);
            }
        }
        
        public static string InformationSeverityCondition {
            get {
                return ResourceManager.GetString(StringTable.Get(48543), resourceCulture);
            }
        }
        
        public static string InformationSeverityEventMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(48562), resourceCulture);
            }
        }
        
        public static string MachineryNodes {
            get {
                return ResourceManager.GetString(StringTable.Get(48210), resourceCulture);
            }
        }
        
        public static string Machines {
            get {
                return ResourceManager.GetString(StringTable.Get(48195), resourceCulture);
            }
        }
        
        public static string PathMatchExactlyOneElement {
            get {
                return ResourceManager.GetString(StringTable.Get(48202), resourceCulture);
            }
        }
        
        public static string PathOnlyHaveCompatibleRectifiers {
            get {
                return ResourceManager.GetString(StringTable.Get(48239), resourceCulture);
            }
        }
        
        public static string PathOnlyHaveCompatibleUnits {
            get {
                return ResourceManager.GetString(StringTable.Get(48142), resourceCulture);
            }
        }
        
        public static string PathOnlyMatchSamePhysicalQuantity {
            get {
                return ResourceManager.GetString(StringTable.Get(48162), resourceCulture);
            }
        }
        
        public static string PathOnlyMatchStaticEntity {
            get {
                return ResourceManager.GetString(StringTable.Get(48332), resourceCulture);
            }
        }
        
        public static string QualityMustBeSet {
            get {
                return ResourceManager.GetString(StringTable.Get(48358), resourceCulture);
            }
        }
        
        public static string SeverityLevelMustBeSet {
            get {
                return ResourceManager.GetString(StringTable.Get(48273), resourceCulture);
            }
        }
        
        public static string StateMatchOneAndOnlyOneEntity {
            get {
                return ResourceManager.GetString(StringTable.Get(48270), resourceCulture);
            }
        }
        
        public static string TestValue {
            get {
                return ResourceManager.GetString(StringTable.Get(48300), resourceCulture);
            }
        }
    }
}
