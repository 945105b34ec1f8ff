namespace ch.AlraBex.Lantaria.Localization.Clients.Configurators {
    /// <summary>
    ///   Eine stark typisierte Ressourcenklasse zum Suchen von lokalisierten Zeichenfolgen usw.
    /// </summary>
    // Von der Klasse "StronglyTypedResourceBuilder" im Tool "ResGen" oder Visual Studio automatisch generiert.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class Machinery {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Machinery() {
        }
        
        /// <summary>
        ///   Gibt die zwischengespeicherte ResourceManager-Instanz zurück, die von dieser Klasse verwendet wird.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(57995), typeof(Machinery).Assembly);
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
        
        public static string AbortedRunDownState {
            get {
                return ResourceManager.GetString(StringTable.Get(57672), resourceCulture);
            }
        }
        
        public static string AbortedRunUpState {
            get {
                return ResourceManager.GetString(StringTable.Get(57700), resourceCulture);
            }
        }
        
        public static string Color {
            get {
                return ResourceManager.GetString(StringTable.Get(60822), resourceCulture);
            }
        }
        
        public static string Condition {
            get {
                return ResourceManager.GetString(StringTable.Get(60828), resourceCulture);
            }
        }
        
        public static string DatabaseBackup {
            get {
                return ResourceManager.GetString(StringTable.Get(60268), resourceCulture);
            }
        }
        
        public static string DatabasePurge {
            get {
                return ResourceManager.GetString(StringTable.Get(60189), resourceCulture);
            }
        }
        
        public static string DeleteMachinery {
            get {
                return ResourceManager.GetString(StringTable.Get(70705), resourceCulture);
            }
        }
        
        public static string DeletionOfMachineComponents {
            get {
                return ResourceManager.GetString(StringTable.Get(70804), resourceCulture);
            }
        }
        
        public static string DirectionOfRotation {
            get {
                return ResourceManager.GetString(StringTable.Get(69655), resourceCulture);
            }
        }
        
        public static string DisconnectProcessing {
            get {
                return ResourceManager.GetString(StringTable.Get(69635), resourceCulture);
            }
        }
        
        public static string Facility {
            get {
                return ResourceManager.GetString(StringTable.Get(69814), resourceCulture);
            }
        }
        
        public static string FileStorage {
            get {
                return ResourceManager.GetString(StringTable.Get(73531), resourceCulture);
            }
        }
        
        public static string GroupAsMachine {
            get {
                return ResourceManager.GetString(StringTable.Get(72715), resourceCulture);
            }
        }
        
        public static string Layout {
            get {
                return ResourceManager.GetString(StringTable.Get(72760), resourceCulture);
            }
        }
        
        public static string Location {
            get {
                return ResourceManager.GetString(StringTable.Get(72844), resourceCulture);
            }
        }
        
        public static string LoggingRule {
            get {
                return ResourceManager.GetString(StringTable.Get(72887), resourceCulture);
            }
        }
        
        public static string Machine {
            get {
                return ResourceManager.GetString(StringTable.Get(72891), resourceCulture);
            }
        }
        
        public static string MachineryComponents {
            get {
                return ResourceManager.GetString(StringTable.Get(72867), resourceCulture);
            }
        }
        
        public static string MachineState {
            get {
                return ResourceManager.GetString(StringTable.Get(72543), resourceCulture);
            }
        }
        
        public static string MachineTrain {
            get {
                return ResourceManager.GetString(StringTable.Get(72514), resourceCulture);
            }
        }
        
        public static string NewConfigurationNodeWizard_Identify {
            get {
                return ResourceManager.GetString(StringTable.Get(72680), resourceCulture);
            }
        }
        
        public static string NewConfigurationNodeWizard_LocationMachineTrainDescription {
            get {
                return ResourceManager.GetString(StringTable.Get(72628), resourceCulture);
            }
        }
        
        public static string NoSelectedMachineTrainMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(72265), resourceCulture);
            }
        }
        
        public static string OfflineDataStorage {
            get {
                return ResourceManager.GetString(StringTable.Get(72160), resourceCulture);
            }
        }
        
        public static string RecursiveReferencesToMachineStatesAreNotAllowed {
            get {
                return ResourceManager.GetString(StringTable.Get(72117), resourceCulture);
            }
        }
        
        public static string ReferenceDirection {
            get {
                return ResourceManager.GetString(StringTable.Get(71749), resourceCulture);
            }
        }
        
        public static string ReferenceSpeed {
            get {
                return ResourceManager.GetString(StringTable.Get(71783), resourceCulture);
            }
        }
        
        public static string RunDownState {
            get {
                return ResourceManager.GetString(StringTable.Get(71700), resourceCulture);
            }
        }
        
        public static string RunUpState {
            get {
                return ResourceManager.GetString(StringTable.Get(71707), resourceCulture);
            }
        }
        
        public static string SetSpeedReferenceDescriptionMachine {
            get {
                return ResourceManager.GetString(StringTable.Get(71730), resourceCulture);
            }
        }
        
        public static string SetSpeedReferenceDescriptionMachineTrain {
            get {
                return ResourceManager.GetString(StringTable.Get(71902), resourceCulture);
            }
        }
        
        public static string SetSpeedReferenceTitle {
            get {
                return ResourceManager.GetString(StringTable.Get(71905), resourceCulture);
            }
        }
        
        public static string TheSourceMeasurementIsdisabledNoTransientMachineStateWillBeGenerated {
            get {
                return ResourceManager.GetString(StringTable.Get(71838), resourceCulture);
            }
        }
        
        public static string TransientMachineState_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(67397), resourceCulture);
            }
        }
        
        public static string TransientMachineStates_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(67292), resourceCulture);
            }
        }
        
        public static string TransientMachineStateUpperLimitInvalidErrorMessage {
            get {
                return ResourceManager.GetString(StringTable.Get(67312), resourceCulture);
            }
        }
        
        public static string UnGroupMachine {
            get {
                return ResourceManager.GetString(StringTable.Get(67213), resourceCulture);
            }
        }
        
        public static string UseMachineTrainReferenceSpeed {
            get {
                return ResourceManager.GetString(StringTable.Get(67250), resourceCulture);
            }
        }
        
        public static string ViewDirection {
            get {
                return ResourceManager.GetString(StringTable.Get(66896), resourceCulture);
            }
        }
    }
}
