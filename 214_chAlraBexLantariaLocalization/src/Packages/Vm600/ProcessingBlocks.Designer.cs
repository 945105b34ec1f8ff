namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    public class ProcessingBlocks {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ProcessingBlocks() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager(StringTable.Get(6381), typeof(ProcessingBlocks).Assembly);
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
        
        public static string A {
            get {
                return ResourceManager.GetString(StringTable.Get(1763), resourceCulture);
            }
        }
        
        public static string Acquisition {
            get {
                return ResourceManager.GetString(StringTable.Get(1773), resourceCulture);
            }
        }
        
        public static string AirGapDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(1681), resourceCulture);
            }
        }
        
        public static string AirGapProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(1716), resourceCulture);
            }
        }
        
        public static string AirGapSensor {
            get {
                return ResourceManager.GetString(StringTable.Get(1705), resourceCulture);
            }
        }
        
        public static string AxialOrThrustPositionExplanation {
            get {
                return ResourceManager.GetString(StringTable.Get(1424), resourceCulture);
            }
        }
        
        public static string AxialPosition {
            get {
                return ResourceManager.GetString(StringTable.Get(1459), resourceCulture);
            }
        }

        public static string B {
            get {
                return ResourceManager.GetString(StringTable.Get(1107), resourceCulture);
            }
        }
        
        public static string Bandwidth {
            get {
                return ResourceManager.GetString(StringTable.Get(1103), resourceCulture);
            }
        }
        
        public static string BearingAbsoluteVibration_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(1137), resourceCulture);
            }
        }
        
        public static string CalculatedExpansionRange {
            get {
                return ResourceManager.GetString(StringTable.Get(1025), resourceCulture);
            }
        }
        
        public static string CalculatedInitialGaps {
            get {
                return ResourceManager.GetString(StringTable.Get(1220), resourceCulture);
            }
        }
        
        public static string CalculationMethod {
            get {
                return ResourceManager.GetString(StringTable.Get(1177), resourceCulture);
            }
        }
        
        public static string CannotInvertTheRangeOfPositionProcessingBlockWhenInDual {
            get {
                return ResourceManager.GetString(StringTable.Get(4088), resourceCulture);
            }
        }
        
        public static string Collar {
            get {
                return ResourceManager.GetString(StringTable.Get(4014), resourceCulture);
            }
        }
        
        public static string CollarExpansionInitialGapCalculator {
            get {
                return ResourceManager.GetString(StringTable.Get(2452), resourceCulture);
            }
        }
        
        public static string CombustionDynamics_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(2115), resourceCulture);
            }
        }
        
        public static string ConversionRatio {
            get {
                return ResourceManager.GetString(StringTable.Get(2059), resourceCulture);
            }
        }
        
        public static string CouplingShouldNotBeAcDcIfMoreThanOneIntegration {
            get {
                return ResourceManager.GetString(StringTable.Get(2290), resourceCulture);
            }
        }
        
        public static string CutOffFrequencyRatioTooBig {
            get {
                return ResourceManager.GetString(StringTable.Get(2178), resourceCulture);
            }
        }
        
        public static string DcMeasurementsAreNotSupportedWhenSpeedSignalOriginIsTachoBus {
            get {
                return ResourceManager.GetString(StringTable.Get(14205), resourceCulture);
            }
        }
        
        public static string DcTo {
            get {
                return ResourceManager.GetString(StringTable.Get(14318), resourceCulture);
            }
        }
        
        public static string DcToOrders {
            get {
                return ResourceManager.GetString(StringTable.Get(13899), resourceCulture);
            }
        }
        
        public static string DeltaQuasiStaticPressureProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(13827), resourceCulture);
            }
        }
        
        public static string DeltaQuasiStaticTemperatureProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(14038), resourceCulture);
            }
        }
        
        public static string DemodulationRequireSpecificPhysicalQuantity {
            get {
                return ResourceManager.GetString(StringTable.Get(14010), resourceCulture);
            }
        }
        
        public static string DesiredExpansionRange {
            get {
                return ResourceManager.GetString(StringTable.Get(13677), resourceCulture);
            }
        }
        
        public static string DeviceVoltagesTemperaturesProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(13579), resourceCulture);
            }
        }
        
        public static string DifferentialExpansion {
            get {
                return ResourceManager.GetString(StringTable.Get(13766), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionCollarDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(13803), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionCollarProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(13733), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionDualTaperProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(13417), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionExplanation {
            get {
                return ResourceManager.GetString(StringTable.Get(13533), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionPendulumDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(13564), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionPendulumDefinition {
            get {
                return ResourceManager.GetString(StringTable.Get(13500), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionPendulumProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(13170), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionPendulumSensorInfo {
            get {
                return ResourceManager.GetString(StringTable.Get(13102), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionRange {
            get {
                return ResourceManager.GetString(StringTable.Get(13302), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionSingleTaperProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(13190), resourceCulture);
            }
        }
        
        public static string DifferentialExpansionThermalGrowth {
            get {
                return ResourceManager.GetString(StringTable.Get(12921), resourceCulture);
            }
        }
        
        public static string DifferentialHousingExpansionProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(13013), resourceCulture);
            }
        }
        
        public static string DualBearingAbsoluteProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(12547), resourceCulture);
            }
        }
        
        public static string DualDifferentialExpansionCollarProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(12587), resourceCulture);
            }
        }
        
        public static string DualMathematicalFunctionProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(12731), resourceCulture);
            }
        }
        
        public static string DualRotorExpansionCollarProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(12366), resourceCulture);
            }
        }
        
        public static string DualShaft {
            get {
                return ResourceManager.GetString(StringTable.Get(12502), resourceCulture);
            }
        }
        
        public static string DualShaftAbsoluteProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(12504), resourceCulture);
            }
        }
        
        public static string DualShaftAbsoluteVibrationProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(16213), resourceCulture);
            }
        }
        
        public static string DualShaftAxialPositionCollarProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(16142), resourceCulture);
            }
        }
        
        public static string DualShaftAxialPositionShaftEndProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(16320), resourceCulture);
            }
        }
        
        public static string DualShaftRelativeProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(16319), resourceCulture);
            }
        }
        
        public static string DualVotingAsPerApi670 {
            get {
                return ResourceManager.GetString(StringTable.Get(15941), resourceCulture);
            }
        }
        
        public static string Dynamic_Custom_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(15889), resourceCulture);
            }
        }
        
        public static string DynamicCustomProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(15904), resourceCulture);
            }
        }
        
        public static string Eccentricity {
            get {
                return ResourceManager.GetString(StringTable.Get(16105), resourceCulture);
            }
        }
        
        public static string Expansion {
            get {
                return ResourceManager.GetString(StringTable.Get(16002), resourceCulture);
            }
        }
        
        public static string ExpansionRange {
            get {
                return ResourceManager.GetString(StringTable.Get(16052), resourceCulture);
            }
        }
        
        public static string ExpansionRangeDesiredOrigin {
            get {
                return ResourceManager.GetString(StringTable.Get(15711), resourceCulture);
            }
        }
        
        public static string FallingEdge {
            get {
                return ResourceManager.GetString(StringTable.Get(15721), resourceCulture);
            }
        }
        
        public static string FixedFrequency {
            get {
                return ResourceManager.GetString(StringTable.Get(15657), resourceCulture);
            }
        }
        
        public static string FixedFrequencyMinMaxHighPassFrequencyNotRespected {
            get {
                return ResourceManager.GetString(StringTable.Get(15764), resourceCulture);
            }
        }
        
        public static string FrequencyMeasurementConfiguredInOrdersAreNotSupportedIfAcquisitionModeIsFixedFrequency {
            get {
                return ResourceManager.GetString(StringTable.Get(15438), resourceCulture);
            }
        }
        
        public static string FrequencyMeasurementMustBeConfiguredInOrdersIfAcquisitionModeIsOrderTracking {
            get {
                return ResourceManager.GetString(StringTable.Get(15560), resourceCulture);
            }
        }
        
        public static string FullDisplayRange {
            get {
                return ResourceManager.GetString(StringTable.Get(15172), resourceCulture);
            }
        }
        
        public static string Gap {
            get {
                return ResourceManager.GetString(StringTable.Get(11916), resourceCulture);
            }
        }
        
        public static string Gap1 {
            get {
                return ResourceManager.GetString(StringTable.Get(22134), resourceCulture);
            }
        }
        
        public static string Gap2 {
            get {
                return ResourceManager.GetString(StringTable.Get(22141), resourceCulture);
            }
        }
        
        public static string GearRatio_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(22136), resourceCulture);
            }
        }
        
        public static string GearRatioEntities {
            get {
                return ResourceManager.GetString(StringTable.Get(22038), resourceCulture);
            }
        }
        
        public static string HighpassShouldBeEnabledIfMoreThanOneIntegration {
            get {
                return ResourceManager.GetString(StringTable.Get(21189), resourceCulture);
            }
        }
        
        public static string HousingExpansionDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(21141), resourceCulture);
            }
        }
        
        public static string HousingExpansionProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(21170), resourceCulture);
            }
        }
        
        public static string InitialExpansion {
            get {
                return ResourceManager.GetString(StringTable.Get(20825), resourceCulture);
            }
        }
        
        public static string InitialGap {
            get {
                return ResourceManager.GetString(StringTable.Get(20808), resourceCulture);
            }
        }
        
        public static string InitialGap1 {
            get {
                return ResourceManager.GetString(StringTable.Get(20861), resourceCulture);
            }
        }
        
        public static string InitialGap2 {
            get {
                return ResourceManager.GetString(StringTable.Get(20833), resourceCulture);
            }
        }
        
        public static string InitialGapCalculator {
            get {
                return ResourceManager.GetString(StringTable.Get(20701), resourceCulture);
            }
        }
        
        public static string ItIsNotPossibleToConfigureMoreThanTwoTimeDomainMeasurementsPerPhysicalQuantityInTheProcessing {
            get {
                return ResourceManager.GetString(StringTable.Get(20680), resourceCulture);
            }
        }
        
        public static string LargestRadius {
            get {
                return ResourceManager.GetString(StringTable.Get(20654), resourceCulture);
            }
        }
        
        public static string Length1Abbreviation {
            get {
                return ResourceManager.GetString(StringTable.Get(24412), resourceCulture);
            }
        }
        
        public static string Length2Abbreviation {
            get {
                return ResourceManager.GetString(StringTable.Get(24392), resourceCulture);
            }
        }
        
        public static string LowerInitialGapLimit {
            get {
                return ResourceManager.GetString(StringTable.Get(24164), resourceCulture);
            }
        }
        
        public static string LowerSensorRangeLimit {
            get {
                return ResourceManager.GetString(StringTable.Get(24083), resourceCulture);
            }
        }
        
        public static string LowFrequencySpanMustGreaterThan3HzIfIntegration {
            get {
                return ResourceManager.GetString(StringTable.Get(23450), resourceCulture);
            }
        }
        
        public static string LVDT {
            get {
                return ResourceManager.GetString(StringTable.Get(23213), resourceCulture);
            }
        }
        
        public static string MachineHousing {
            get {
                return ResourceManager.GetString(StringTable.Get(17998), resourceCulture);
            }
        }
        
        public static string Magnet {
            get {
                return ResourceManager.GetString(StringTable.Get(18047), resourceCulture);
            }
        }
        
        public static string Magnetic_Flux_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(18020), resourceCulture);
            }
        }
        
        public static string MagneticFluxProcessingText {
            get {
                return ResourceManager.GetString(StringTable.Get(17937), resourceCulture);
            }
        }
        
        public static string MainPath_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(17708), resourceCulture);
            }
        }
        
        public static string Max {
            get {
                return ResourceManager.GetString(StringTable.Get(20236), resourceCulture);
            }
        }
        
        public static string MAX_title {
            get {
                return ResourceManager.GetString(StringTable.Get(20232), resourceCulture);
            }
        }
        
        public static string MaximumRangeSpan {
            get {
                return ResourceManager.GetString(StringTable.Get(20274), resourceCulture);
            }
        }
        
        public static string MeasuredGap {
            get {
                return ResourceManager.GetString(StringTable.Get(20269), resourceCulture);
            }
        }
        
        public static string Measurements {
            get {
                return ResourceManager.GetString(StringTable.Get(20433), resourceCulture);
            }
        }
        
        public static string MinGap {
            get {
                return ResourceManager.GetString(StringTable.Get(20420), resourceCulture);
            }
        }
        
        public static string MinimumTrackingSpeed {
            get {
                return ResourceManager.GetString(StringTable.Get(20429), resourceCulture);
            }
        }
        
        public static string MinimumTrackingSpeedTooltip {
            get {
                return ResourceManager.GetString(StringTable.Get(20472), resourceCulture);
            }
        }
        
        public static string MonitoringSectionName {
            get {
                return ResourceManager.GetString(StringTable.Get(20380), resourceCulture);
            }
        }
        
        public static string NoExternalSpeedReferenceInDynamicProcessingForSILCards {
            get {
                return ResourceManager.GetString(StringTable.Get(20362), resourceCulture);
            }
        }
        
        public static string NominalExpansionRange {
            get {
                return ResourceManager.GetString(StringTable.Get(20035), resourceCulture);
            }
        }
        
        public static string NumberOfSamplesPerRotation {
            get {
                return ResourceManager.GetString(StringTable.Get(29996), resourceCulture);
            }
        }
        
        public static string NumberOfShafts {
            get {
                return ResourceManager.GetString(StringTable.Get(30189), resourceCulture);
            }
        }
        
        public static string ObservationPeriod {
            get {
                return ResourceManager.GetString(StringTable.Get(29105), resourceCulture);
            }
        }
        
        public static string Offset {
            get {
                return ResourceManager.GetString(StringTable.Get(29091), resourceCulture);
            }
        }
        
        public static string OrderTracking {
            get {
                return ResourceManager.GetString(StringTable.Get(29096), resourceCulture);
            }
        }
        
        public static string PhysicalQuantityModified {
            get {
                return ResourceManager.GetString(StringTable.Get(28766), resourceCulture);
            }
        }
        
        public static string Position {
            get {
                return ResourceManager.GetString(StringTable.Get(28785), resourceCulture);
            }
        }
        
        public static string PositionDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(28792), resourceCulture);
            }
        }
        
        public static string PositionExtraction_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(31819), resourceCulture);
            }
        }
        
        public static string PositionProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(31843), resourceCulture);
            }
        }
        
        public static string PositionRange {
            get {
                return ResourceManager.GetString(StringTable.Get(31750), resourceCulture);
            }
        }
        
        public static string ProcessedWaveformValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(31873), resourceCulture);
            }
        }
        
        public static string Processing {
            get {
                return ResourceManager.GetString(StringTable.Get(31909), resourceCulture);
            }
        }
        
        public static string QuadJournalBearingVibrationProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(30772), resourceCulture);
            }
        }
        
        public static string QuasiStaticCustomProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(30916), resourceCulture);
            }
        }
        
        public static string QuasiStaticPressureDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(30946), resourceCulture);
            }
        }
        
        public static string QuasiStaticPressureProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(30900), resourceCulture);
            }
        }
        
        public static string QuasiStaticTemperatureDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(26460), resourceCulture);
            }
        }
        
        public static string QuasiStaticTemperatureProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(26467), resourceCulture);
            }
        }
        
        public static string RaisingEdge {
            get {
                return ResourceManager.GetString(StringTable.Get(26420), resourceCulture);
            }
        }
        
        public static string RampAngle {
            get {
                return ResourceManager.GetString(StringTable.Get(26424), resourceCulture);
            }
        }
        
        public static string RampAngleAlpha {
            get {
                return ResourceManager.GetString(StringTable.Get(26402), resourceCulture);
            }
        }
        
        public static string RampAngleAlpha1 {
            get {
                return ResourceManager.GetString(StringTable.Get(26579), resourceCulture);
            }
        }
        
        public static string RampAngleAlpha2 {
            get {
                return ResourceManager.GetString(StringTable.Get(26563), resourceCulture);
            }
        }
        
        public static string RangeInverted {
            get {
                return ResourceManager.GetString(StringTable.Get(26611), resourceCulture);
            }
        }
        
        public static string RecommendedInitialGap {
            get {
                return ResourceManager.GetString(StringTable.Get(26593), resourceCulture);
            }
        }
        
        public static string ReferenceSpeed {
            get {
                return ResourceManager.GetString(StringTable.Get(26547), resourceCulture);
            }
        }
        
        public static string RotatingShaft {
            get {
                return ResourceManager.GetString(StringTable.Get(26306), resourceCulture);
            }
        }
        
        public static string RotorExpansion {
            get {
                return ResourceManager.GetString(StringTable.Get(26352), resourceCulture);
            }
        }
        
        public static string RotorExpansionCollarDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(25112), resourceCulture);
            }
        }
        
        public static string RotorExpansionCollarProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(25336), resourceCulture);
            }
        }
        
        public static string RotorExpansionCollarSensorBracketExplanation {
            get {
                return ResourceManager.GetString(StringTable.Get(25219), resourceCulture);
            }
        }
        
        public static string RotorExpansionDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(24918), resourceCulture);
            }
        }
        
        public static string RotorExpansionDualTaperProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(24957), resourceCulture);
            }
        }
        
        public static string RotorExpansionPendulumDefinition {
            get {
                return ResourceManager.GetString(StringTable.Get(24833), resourceCulture);
            }
        }
        
        public static string RotorExpansionPendulumProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(24864), resourceCulture);
            }
        }
        
        public static string RotorExpansionRange {
            get {
                return ResourceManager.GetString(StringTable.Get(25077), resourceCulture);
            }
        }
        
        public static string RotorExpansionSingleTaperProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(25057), resourceCulture);
            }
        }
        
        public static string RotorExpansionThermalGrowth {
            get {
                return ResourceManager.GetString(StringTable.Get(25015), resourceCulture);
            }
        }
        
        public static string RotorPole {
            get {
                return ResourceManager.GetString(StringTable.Get(24755), resourceCulture);
            }
        }
        
        public static string RotorPositionAxialPositionOfTheMachineRotorRelativeCasingExplanation {
            get {
                return ResourceManager.GetString(StringTable.Get(24741), resourceCulture);
            }
        }
        
        public static string RotorPositionCollarDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(28512), resourceCulture);
            }
        }
        
        public static string RotorPositionCollarProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(28426), resourceCulture);
            }
        }

        public static string S {
            get {
                return ResourceManager.GetString(StringTable.Get(28626), resourceCulture);
            }
        }
        
        public static string SamplesPerRotation {
            get {
                return ResourceManager.GetString(StringTable.Get(28663), resourceCulture);
            }
        }
        
        public static string SamplingSettingsAcquisitionModeModified {
            get {
                return ResourceManager.GetString(StringTable.Get(28299), resourceCulture);
            }
        }
        
        public static string SensorMountingBracketConnectedToMachineFoundation {
            get {
                return ResourceManager.GetString(StringTable.Get(27305), resourceCulture);
            }
        }
        
        public static string SensorMountingBracketRigidlyConnectedToTheCasing {
            get {
                return ResourceManager.GetString(StringTable.Get(38168), resourceCulture);
            }
        }
        
        public static string SensorMountingBracketRigidlyConnectedToTheThrustBearing {
            get {
                return ResourceManager.GetString(StringTable.Get(38187), resourceCulture);
            }
        }
        
        public static string SensorMountingBracketsConnectedToMachineFoundation {
            get {
                return ResourceManager.GetString(StringTable.Get(38371), resourceCulture);
            }
        }
        
        public static string SensorMountingBracketsRigidlyConnectedToTheCasing {
            get {
                return ResourceManager.GetString(StringTable.Get(37262), resourceCulture);
            }
        }
        
        public static string SensorsMountingBracketRigidlyConnectedToTheThrustBearing {
            get {
                return ResourceManager.GetString(StringTable.Get(36952), resourceCulture);
            }
        }
        
        public static string SensorThickness_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(36883), resourceCulture);
            }
        }
        
        public static string SensorThicknessAboveMax {
            get {
                return ResourceManager.GetString(StringTable.Get(36878), resourceCulture);
            }
        }
        
        public static string SensorThicknessBelowMin {
            get {
                return ResourceManager.GetString(StringTable.Get(36902), resourceCulture);
            }
        }
        
        public static string Shaft {
            get {
                return ResourceManager.GetString(StringTable.Get(40945), resourceCulture);
            }
        }
        
        public static string ShaftAxialPositionCollarDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(39734), resourceCulture);
            }
        }
        
        public static string ShaftAxialPositionCollarProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(39484), resourceCulture);
            }
        }
        
        public static string ShaftAxialPositionShaftEndDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(33619), resourceCulture);
            }
        }
        
        public static string ShaftAxialPositionShaftEndProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(33634), resourceCulture);
            }
        }
        
        public static string ShaftCollar {
            get {
                return ResourceManager.GetString(StringTable.Get(33587), resourceCulture);
            }
        }
        
        public static string ShaftEccentricityDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(32942), resourceCulture);
            }
        }
        
        public static string ShaftEccentricityProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(36717), resourceCulture);
            }
        }
        
        public static string ShaftRelativeProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(36619), resourceCulture);
            }
        }
        
        public static string ShaftType {
            get {
                return ResourceManager.GetString(StringTable.Get(36821), resourceCulture);
            }
        }
        
        public static string ShaftTypeChanged {
            get {
                return ResourceManager.GetString(StringTable.Get(36831), resourceCulture);
            }
        }
        
        public static string SignalCoupling {
            get {
                return ResourceManager.GetString(StringTable.Get(36814), resourceCulture);
            }
        }
        
        public static string SignalCouplingChoiceInfo {
            get {
                return ResourceManager.GetString(StringTable.Get(36863), resourceCulture);
            }
        }
        
        public static string SignalCouplingModified {
            get {
                return ResourceManager.GetString(StringTable.Get(36018), resourceCulture);
            }
        }
        
        public static string SingleShaft {
            get {
                return ResourceManager.GetString(StringTable.Get(36011), resourceCulture);
            }
        }
        
        public static string SingleTaperLeftRamp {
            get {
                return ResourceManager.GetString(StringTable.Get(35679), resourceCulture);
            }
        }
        
        public static string SingleTaperRightRamp {
            get {
                return ResourceManager.GetString(StringTable.Get(35659), resourceCulture);
            }
        }

        public static string SMaxCalculationMethod_B {
            get {
                return ResourceManager.GetString(StringTable.Get(35686), resourceCulture);
            }
        }
        
        public static string SMaxCalculationMethod_C {
            get {
                return ResourceManager.GetString(StringTable.Get(35810), resourceCulture);
            }
        }
        
        public static string Speed {
            get {
                return ResourceManager.GetString(StringTable.Get(47081), resourceCulture);
            }
        }
        
        public static string SpeedConversionTooltip {
            get {
                return ResourceManager.GetString(StringTable.Get(46999), resourceCulture);
            }
        }
        
        public static string SpeedDataEntity_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(46988), resourceCulture);
            }
        }
        
        public static string SpeedMustBeEnabledIfAcquisitionModeIsOrderTracking {
            get {
                return ResourceManager.GetString(StringTable.Get(46612), resourceCulture);
            }
        }
        
        public static string SpeedMustBeEnabledIfCalculationMethodIsPerRevolution {
            get {
                return ResourceManager.GetString(StringTable.Get(46625), resourceCulture);
            }
        }
        
        public static string SpeedProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(46844), resourceCulture);
            }
        }
        
        public static string SpeedProcessingBlockDcDataEntityCurrent_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(46742), resourceCulture);
            }
        }
        
        public static string SpeedProcessingBlockDcDataEntityVoltage_DefaultName {
            get {
                return ResourceManager.GetString(StringTable.Get(45773), resourceCulture);
            }
        }
        
        public static string SpeedProcessingDeviceChannelIdDisabledTooltip {
            get {
                return ResourceManager.GetString(StringTable.Get(45721), resourceCulture);
            }
        }
        
        public static string SpeedProcessingDeviceChannelIdTooltip {
            get {
                return ResourceManager.GetString(StringTable.Get(45347), resourceCulture);
            }
        }
        
        public static string SpeedReferenceMustBeEnableIfItIsReferenced {
            get {
                return ResourceManager.GetString(StringTable.Get(45513), resourceCulture);
            }
        }
        
        public static string StaticDataEntitiesNotInFrequencySpanRange {
            get {
                return ResourceManager.GetString(StringTable.Get(45458), resourceCulture);
            }
        }
        
        public static string StatorWall {
            get {
                return ResourceManager.GetString(StringTable.Get(45476), resourceCulture);
            }
        }
        
        public static string TachoConversionRatioDivider {
            get {
                return ResourceManager.GetString(StringTable.Get(45481), resourceCulture);
            }
        }
        
        public static string TachoConversionRatioMultiplier {
            get {
                return ResourceManager.GetString(StringTable.Get(45133), resourceCulture);
            }
        }
        
        public static string TachoRatioTooSmall {
            get {
                return ResourceManager.GetString(StringTable.Get(45154), resourceCulture);
            }
        }
        
        public static string Target {
            get {
                return ResourceManager.GetString(StringTable.Get(45087), resourceCulture);
            }
        }
        
        public static string TheSpeedReferenceMustBeSetWhenTheInputChannelContainsAFilteredOrbitMeasurement {
            get {
                return ResourceManager.GetString(StringTable.Get(45060), resourceCulture);
            }
        }
        
        public static string TheSpeedReferenceMustBeSetWhenTheInputChannelContainsAFrequencyDomainMeasurementConfiguredInOrders {
            get {
                return ResourceManager.GetString(StringTable.Get(45301), resourceCulture);
            }
        }
        
        public static string TheSpeedReferenceMustBeSetWhenTheInputChannelContainsAFullSpectrumFrequencyDomainMeasurementConfiguredInOrders {
            get {
                return ResourceManager.GetString(StringTable.Get(48982), resourceCulture);
            }
        }
        
        public static string TheSpeedReferenceMustBeSetWhenTheInputChannelContainsAUnfilteredOrbitMeasurement {
            get {
                return ResourceManager.GetString(StringTable.Get(49115), resourceCulture);
            }
        }
        
        public static string ThrustBearing {
            get {
                return ResourceManager.GetString(StringTable.Get(47908), resourceCulture);
            }
        }
        
        public static string TimeDomainMeasurementsAreNotSupportedIfAcquisitionModeIsOrderTracking {
            get {
                return ResourceManager.GetString(StringTable.Get(47914), resourceCulture);
            }
        }
        
        public static string TrackingRangeLowerLimitMustBeLessThanTheUpperValue {
            get {
                return ResourceManager.GetString(StringTable.Get(48016), resourceCulture);
            }
        }
        
        public static string TrackingRangeLowerLimitMustGreaterThanZero {
            get {
                return ResourceManager.GetString(StringTable.Get(47273), resourceCulture);
            }
        }
        
        public static string TrackingRangeUpperLimitMustGreaterThanZero {
            get {
                return ResourceManager.GetString(StringTable.Get(42175), resourceCulture);
            }
        }
        
        public static string UnfilteredOrbit {
            get {
                return ResourceManager.GetString(StringTable.Get(41792), resourceCulture);
            }
        }
        
        public static string UpdateProcessingBlock {
            get {
                return ResourceManager.GetString(StringTable.Get(41840), resourceCulture);
            }
        }
        
        public static string UpdateRate {
            get {
                return ResourceManager.GetString(StringTable.Get(41838), resourceCulture);
            }
        }
        
        public static string UpperInitialGapLimit {
            get {
                return ResourceManager.GetString(StringTable.Get(41314), resourceCulture);
            }
        }
        
        public static string UpperSensorRangeLimit {
            get {
                return ResourceManager.GetString(StringTable.Get(41218), resourceCulture);
            }
        }
        
        public static string V {
            get {
                return ResourceManager.GetString(StringTable.Get(41272), resourceCulture);
            }
        }
        
        public static string VMaxCalculationMethod_B {
            get {
                return ResourceManager.GetString(StringTable.Get(41274), resourceCulture);
            }
        }
        
        public static string VMaxCalculationMethod_C {
            get {
                return ResourceManager.GetString(StringTable.Get(41426), resourceCulture);
            }
        }
        
        public static string VotingLogic {
            get {
                return ResourceManager.GetString(StringTable.Get(41418), resourceCulture);
            }
        }
        
        public static string VotingLogic1oo2 {
            get {
                return ResourceManager.GetString(StringTable.Get(41470), resourceCulture);
            }
        }
        
        public static string VotingLogic2oo2 {
            get {
                return ResourceManager.GetString(StringTable.Get(41454), resourceCulture);
            }
        }
        
        public static string XDualShaftAbsoluteVibrationProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(41374), resourceCulture);
            }
        }
        
        public static string YDualShaftAbsoluteVibrationProcessingBlock_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(41390), resourceCulture);
            }
        }
    }
}
