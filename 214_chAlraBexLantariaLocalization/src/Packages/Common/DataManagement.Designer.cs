namespace ch.AlraBex.Lantaria.Localization.Packages.Common {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // Ce fichier "StronglyTypedResourceBuilder" a été généré automatiquement par la classe StronglyTypedResourceBuilder
    // Pour ajouter ou supprimer un membre, modifiez votre fichier .resx, puis réexécutez ResGen
    // avec l'option /str ou recréez votre projet VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class DataManagement {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal DataManagement() {
        }
        
        /// <summary>
        ///   Retourne l'instance ResourceManager utilisée par cette classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager(StringTable.Get(40539), typeof(DataManagement).Assembly);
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
        
        public static string AlarmEventLogging {
            get {
                return ResourceManager.GetString(StringTable.Get(40473), resourceCulture);
            }
        }
        
        public static string AlarmRules {
            get {
                return ResourceManager.GetString(StringTable.Get(40494), resourceCulture);
            }
        }
        
        public static string AlarmStateLogging {
            get {
                return ResourceManager.GetString(StringTable.Get(39818), resourceCulture);
            }
        }
        
        public static string AlarmStateRule {
            get {
                return ResourceManager.GetString(StringTable.Get(39844), resourceCulture);
            }
        }
        
        public static string AllDataEntities {
            get {
                return ResourceManager.GetString(StringTable.Get(39509), resourceCulture);
            }
        }
        
        public static string AllItems {
            get {
                return ResourceManager.GetString(StringTable.Get(39493), resourceCulture);
            }
        }
        
        public static string AlwaysLoggingSettings {
            get {
                return ResourceManager.GetString(StringTable.Get(34374), resourceCulture);
            }
        }
        
        public static string AtLeastOneLoggingRateShouldBeSpecified {
            get {
                return ResourceManager.GetString(StringTable.Get(34428), resourceCulture);
            }
        }
        
        public static string AtLeastOneOptionShouldBeChecked {
            get {
                return ResourceManager.GetString(StringTable.Get(34309), resourceCulture);
            }
        }
        
        public static string AtLeastOneSeverityShouldBeChecked {
            get {
                return ResourceManager.GetString(StringTable.Get(34066), resourceCulture);
            }
        }
        
        public static string BackupPeriodicity {
            get {
                return ResourceManager.GetString(StringTable.Get(34108), resourceCulture);
            }
        }
        
        public static string BackupPeriodicityGreaterThanOneHour {
            get {
                return ResourceManager.GetString(StringTable.Get(34094), resourceCulture);
            }
        }
        
        public static string CompressOutputFiles {
            get {
                return ResourceManager.GetString(StringTable.Get(34250), resourceCulture);
            }
        }
        
        public static string CopyValuesEvery {
            get {
                return ResourceManager.GetString(StringTable.Get(34278), resourceCulture);
            }
        }
        
        public static string CreateLogReportFile {
            get {
                return ResourceManager.GetString(StringTable.Get(33170), resourceCulture);
            }
        }
        
        public static string CreateSummaryFile {
            get {
                return ResourceManager.GetString(StringTable.Get(36525), resourceCulture);
            }
        }
        
        public static string CustomCompressionCommand {
            get {
                return ResourceManager.GetString(StringTable.Get(36191), resourceCulture);
            }
        }
        
        public static string DataPurge {
            get {
                return ResourceManager.GetString(StringTable.Get(36214), resourceCulture);
            }
        }
        
        public static string DeleteEverythingOlderThan {
            get {
                return ResourceManager.GetString(StringTable.Get(36216), resourceCulture);
            }
        }
        
        public static string Filename {
            get {
                return ResourceManager.GetString(StringTable.Get(36114), resourceCulture);
            }
        }
        
        public static string FileTimeSpan {
            get {
                return ResourceManager.GetString(StringTable.Get(36101), resourceCulture);
            }
        }
        
        public static string FirstValue {
            get {
                return ResourceManager.GetString(StringTable.Get(36104), resourceCulture);
            }
        }
        
        public static string GenericLogging {
            get {
                return ResourceManager.GetString(StringTable.Get(36157), resourceCulture);
            }
        }
        
        public static string IncrementalBackup {
            get {
                return ResourceManager.GetString(StringTable.Get(36130), resourceCulture);
            }
        }
        
        public static string InvalideOnlineDatabaseTimeSpan {
            get {
                return ResourceManager.GetString(StringTable.Get(36316), resourceCulture);
            }
        }
        
        public static string InvalidFileName {
            get {
                return ResourceManager.GetString(StringTable.Get(36349), resourceCulture);
            }
        }
        
        public static string InvalidFileTimeSpan {
            get {
                return ResourceManager.GetString(StringTable.Get(36333), resourceCulture);
            }
        }
        
        public static string InvalidLocation {
            get {
                return ResourceManager.GetString(StringTable.Get(36249), resourceCulture);
            }
        }
        
        public static string InvalidPeriodicity {
            get {
                return ResourceManager.GetString(StringTable.Get(36233), resourceCulture);
            }
        }
        
        public static string InvalidReductionInterval {
            get {
                return ResourceManager.GetString(StringTable.Get(36282), resourceCulture);
            }
        }
        
        public static string InvalidTimestampPlaceHolder {
            get {
                return ResourceManager.GetString(StringTable.Get(35933), resourceCulture);
            }
        }
        
        public static string InvalidTotalDataSpan {
            get {
                return ResourceManager.GetString(StringTable.Get(35864), resourceCulture);
            }
        }
        
        public static string Location {
            get {
                return ResourceManager.GetString(StringTable.Get(35895), resourceCulture);
            }
        }
        
        public static string LoggingRate {
            get {
                return ResourceManager.GetString(StringTable.Get(35902), resourceCulture);
            }
        }
        
        public static string MachineState {
            get {
                return ResourceManager.GetString(StringTable.Get(35874), resourceCulture);
            }
        }
        
        public static string MachineStateGenericLogging {
            get {
                return ResourceManager.GetString(StringTable.Get(36049), resourceCulture);
            }
        }
        
        public static string MachineStateRule {
            get {
                return ResourceManager.GetString(StringTable.Get(36042), resourceCulture);
            }
        }
        
        public static string MaximumDataFileTimeSpanDurationIsOneMonth {
            get {
                return ResourceManager.GetString(StringTable.Get(36069), resourceCulture);
            }
        }
        
        public static string MaximumValue {
            get {
                return ResourceManager.GetString(StringTable.Get(35983), resourceCulture);
            }
        }
        
        public static string MinimumValue {
            get {
                return ResourceManager.GetString(StringTable.Get(34945), resourceCulture);
            }
        }
        
        public static string NoMatchingMachineState {
            get {
                return ResourceManager.GetString(StringTable.Get(34996), resourceCulture);
            }
        }
        
        public static string OnlySelectedDataEntities {
            get {
                return ResourceManager.GetString(StringTable.Get(34989), resourceCulture);
            }
        }
        
        public static string OnlySelectedItems {
            get {
                return ResourceManager.GetString(StringTable.Get(46916), resourceCulture);
            }
        }
        
        public static string PerformDataReduction {
            get {
                return ResourceManager.GetString(StringTable.Get(46966), resourceCulture);
            }
        }
        
        public static string PostLoggingDuration {
            get {
                return ResourceManager.GetString(StringTable.Get(47101), resourceCulture);
            }
        }
        
        public static string PreLoggingDuration {
            get {
                return ResourceManager.GetString(StringTable.Get(46664), resourceCulture);
            }
        }
        
        public static string PurgePeriod {
            get {
                return ResourceManager.GetString(StringTable.Get(46693), resourceCulture);
            }
        }
        
        public static string Rate {
            get {
                return ResourceManager.GetString(StringTable.Get(46697), resourceCulture);
            }
        }
        
        public static string Scope {
            get {
                return ResourceManager.GetString(StringTable.Get(45596), resourceCulture);
            }
        }
        
        public static string SeverityCheckBoxAlert {
            get {
                return ResourceManager.GetString(StringTable.Get(45594), resourceCulture);
            }
        }
        
        public static string SeverityCheckBoxDanger {
            get {
                return ResourceManager.GetString(StringTable.Get(45616), resourceCulture);
            }
        }
        
        public static string SeverityCheckBoxInformation {
            get {
                return ResourceManager.GetString(StringTable.Get(45609), resourceCulture);
            }
        }
        
        public static string SeverityCheckBoxNormal {
            get {
                return ResourceManager.GetString(StringTable.Get(45329), resourceCulture);
            }
        }
        
        public static string SeverityCheckBoxOutOfRange {
            get {
                return ResourceManager.GetString(StringTable.Get(45326), resourceCulture);
            }
        }
        
        public static string ShouldFlag {
            get {
                return ResourceManager.GetString(StringTable.Get(49034), resourceCulture);
            }
        }
        
        public static string ShouldNotFlag {
            get {
                return ResourceManager.GetString(StringTable.Get(49087), resourceCulture);
            }
        }
        
        public static string SpeedBasedRule {
            get {
                return ResourceManager.GetString(StringTable.Get(49069), resourceCulture);
            }
        }
        
        public static string StartBackupAt {
            get {
                return ResourceManager.GetString(StringTable.Get(48722), resourceCulture);
            }
        }
        
        public static string StepBasedRule {
            get {
                return ResourceManager.GetString(StringTable.Get(47698), resourceCulture);
            }
        }
        
        public static string String1 {
            get {
                return ResourceManager.GetString(StringTable.Get(47680), resourceCulture);
            }
        }
        
        public static string TimeBasedLoggingRule {
            get {
                return ResourceManager.GetString(StringTable.Get(47688), resourceCulture);
            }
        }
        
        public static string TimestampPlaceholderPrecisionIsTooLow {
            get {
                return ResourceManager.GetString(StringTable.Get(47719), resourceCulture);
            }
        }
        
        public static string TotalDataSpan {
            get {
                return ResourceManager.GetString(StringTable.Get(47629), resourceCulture);
            }
        }
        
        public static string UseCustomCompressionCommand {
            get {
                return ResourceManager.GetString(StringTable.Get(47667), resourceCulture);
            }
        }
        
        public static string UseDefaultFilename {
            get {
                return ResourceManager.GetString(StringTable.Get(47831), resourceCulture);
            }
        }
        
        public static string UseDefaultLocation {
            get {
                return ResourceManager.GetString(StringTable.Get(47802), resourceCulture);
            }
        }
        
        public static string UseTwoByteFormat {
            get {
                return ResourceManager.GetString(StringTable.Get(47447), resourceCulture);
            }
        }
        
        public static string UseTwoByteFormatForDynamicData {
            get {
                return ResourceManager.GetString(StringTable.Get(47430), resourceCulture);
            }
        }
    }
}
