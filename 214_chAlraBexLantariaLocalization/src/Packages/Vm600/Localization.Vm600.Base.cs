namespace ch.AlraBex.Lantaria.Localization.Packages.Vm600 {
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Globalization;
    using System.Resources;
    
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [DebuggerNonUserCode()]
    public class Base {
        
        private static ResourceManager resourceMan;
        
        private static CultureInfo resourceCulture;
        
        internal Base() {
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager(StringTable.Get(5948), typeof(Base).Assembly);
                }
                return resourceMan;
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        public static string AmbientTemperature {
            get {
                return ResourceManager.GetString(StringTable.Get(5502), resourceCulture);
            }
        }
        
        public static string BusView {
            get {
                return ResourceManager.GetString(StringTable.Get(5483), resourceCulture);
            }
        }
        
        public static string ChannelHasMissingInformation {
            get {
                return ResourceManager.GetString(StringTable.Get(5395), resourceCulture);
            }
        }
        
        public static string CouplingMustBeAcValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(5430), resourceCulture);
            }
        }
        
        public static string Cpu_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(5582), resourceCulture);
            }
        }
        
        public static string DualChannelA {
            get {
                return ResourceManager.GetString(StringTable.Get(5226), resourceCulture);
            }
        }
        
        public static string DualChannelB {
            get {
                return ResourceManager.GetString(StringTable.Get(5183), resourceCulture);
            }
        }
        
        public static string DualChannelC {
            get {
                return ResourceManager.GetString(StringTable.Get(5337), resourceCulture);
            }
        }
        
        public static string DualChannelD {
            get {
                return ResourceManager.GetString(StringTable.Get(5372), resourceCulture);
            }
        }
        
        public static string FaultRelayMustBeActiveInMpc4Sil {
            get {
                return ResourceManager.GetString(StringTable.Get(5354), resourceCulture);
            }
        }
        
        public static string FaultRelayMustBeConfiguredInMpc4Sil {
            get {
                return ResourceManager.GetString(StringTable.Get(5308), resourceCulture);
            }
        }
        
        public static string FuctionIdMustBeUniqueValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(4952), resourceCulture);
            }
        }
        
        public static string ImportActionClose {
            get {
                return ResourceManager.GetString(StringTable.Get(4890), resourceCulture);
            }
        }
        
        public static string ImportHeader {
            get {
                return ResourceManager.GetString(StringTable.Get(5106), resourceCulture);
            }
        }
        
        public static string ImportWarning {
            get {
                return ResourceManager.GetString(StringTable.Get(4632), resourceCulture);
            }
        }
        
        public static string IncompatibleSensorChainFamily {
            get {
                return ResourceManager.GetString(StringTable.Get(7173), resourceCulture);
            }
        }
        
        public static string InputActiveValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(7373), resourceCulture);
            }
        }
        
        public static string InputIdMustBeUniqueValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(7297), resourceCulture);
            }
        }
        
        public static string InputNotValid {
            get {
                return ResourceManager.GetString(StringTable.Get(7028), resourceCulture);
            }
        }
        
        public static string IpAddress_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(6924), resourceCulture);
            }
        }
        
        public static string LogicalFunction_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(7126), resourceCulture);
            }
        }
        
        public static string LogicalFunctionDefault_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(7141), resourceCulture);
            }
        }
        
        public static string LogicalFunctions_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(7090), resourceCulture);
            }
        }
        
        public static string MeasurementMustHaveSameUnitGroupValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(7080), resourceCulture);
            }
        }
        
        public static string MeasurementNameMustBeUniqueValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(6680), resourceCulture);
            }
        }
        
        public static string ModuleCommunicationError {
            get {
                return ResourceManager.GetString(StringTable.Get(6874), resourceCulture);
            }
        }
        
        public static string Mpc4g2Sil_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(6891), resourceCulture);
            }
        }
        
        public static string Mpc4g2SilCannotCreateSpeedProcessingBecauseAlreadyExistingAuxiliary {
            get {
                return ResourceManager.GetString(StringTable.Get(1400), resourceCulture);
            }
        }
        
        public static string Mpc4g2SilCanOnlyBeUsedInRlc16LogicalFuncViaRawBus {
            get {
                return ResourceManager.GetString(StringTable.Get(1316), resourceCulture);
            }
        }
        
        public static string Mpc4g2SilWatchRlc16StatusDisabled {
            get {
                return ResourceManager.GetString(StringTable.Get(1526), resourceCulture);
            }
        }
        
        public static string Mpc4g2Standard_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(117), resourceCulture);
            }
        }
        
        public static string NumberOfDataEntitiesDimensionsShouldBeLessOrEqualTo {
            get {
                return ResourceManager.GetString(StringTable.Get(97), resourceCulture);
            }
        }
        
        public static string NumberOfDataEntitiesGreaterOrEqual1 {
            get {
                return ResourceManager.GetString(StringTable.Get(44), resourceCulture);
            }
        }
        
        public static string NumberOfDataEntitiesLessOrEqual1 {
            get {
                return ResourceManager.GetString(StringTable.Get(251), resourceCulture);
            }
        }
        
        public static string NumberOfDataEntitiesShouldBeLessOrEqualTo {
            get {
                return ResourceManager.GetString(StringTable.Get(181), resourceCulture);
            }
        }
        
        public static string Off {
            get {
                return ResourceManager.GetString(StringTable.Get(3918), resourceCulture);
            }
        }
        
        public static string On {
            get {
                return ResourceManager.GetString(StringTable.Get(3941), resourceCulture);
            }
        }
        
        public static string OutputIdMustBeUniqueValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(3942), resourceCulture);
            }
        }
        
        public static string ProcessingBlocksMustHaveSameFilterSettingsValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(3894), resourceCulture);
            }
        }
        
        public static string ProcessingBlocksMustHaveSamePhysicalQuantityValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(2402), resourceCulture);
            }
        }
        
        public static string ProcessingBlocksMustHaveSameTachoReferenceValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(2521), resourceCulture);
            }
        }
        
        public static string ProcessingBlocksMustResideOnSameModuleValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(2480), resourceCulture);
            }
        }
        
        public static string ProcessingsMustHaveSameAquisitionModeValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(2171), resourceCulture);
            }
        }
        
        public static string ProcessingsMustHaveSameFrequencySpanParametersValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(2107), resourceCulture);
            }
        }
        
        public static string ProcessingsMustHaveSameHighPassAnalogFilterValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(2215), resourceCulture);
            }
        }
        
        public static string ProcessingsMustHaveSameLineCountValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(14128), resourceCulture);
            }
        }
        
        public static string ProcessingsMustHaveSameReferenceSpeedValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(14229), resourceCulture);
            }
        }
        
        public static string ProcessingsMustHaveSameTrackingRangeValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(12420), resourceCulture);
            }
        }
        
        public static string ProcessingsMustHaveSameWindowTypeValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(16250), resourceCulture);
            }
        }
        
        public static string PSU_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(16345), resourceCulture);
            }
        }
        
        public static string ReferencedChannelActiveValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(16285), resourceCulture);
            }
        }
        
        public static string RelayIdMustBeUniqueValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(15987), resourceCulture);
            }
        }
        
        public static string RelayNormalModeMustBeDefined {
            get {
                return ResourceManager.GetString(StringTable.Get(15885), resourceCulture);
            }
        }
        
        public static string RequireRedLineAndStatusLineInMpc4Sil {
            get {
                return ResourceManager.GetString(StringTable.Get(16066), resourceCulture);
            }
        }
        
        public static string Rlc16Sil_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(16028), resourceCulture);
            }
        }
        
        public static string Rlc16Standard_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(16037), resourceCulture);
            }
        }
        
        public static string Rotate {
            get {
                return ResourceManager.GetString(StringTable.Get(15702), resourceCulture);
            }
        }
        
        public static string ScalarComponent_Value {
            get {
                return ResourceManager.GetString(StringTable.Get(15731), resourceCulture);
            }
        }
        
        public static string SensitivityElectricalValueGreaterThanZeroValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(15645), resourceCulture);
            }
        }
        
        public static string SerialNumberMustContainOnlyUppercaseLettersAndNumbers {
            get {
                return ResourceManager.GetString(StringTable.Get(15838), resourceCulture);
            }
        }
        
        public static string SeveralCardsWithSameIpAddressValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(15782), resourceCulture);
            }
        }
        
        public static string SeveralCardsWithSameSerialNumberValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(15399), resourceCulture);
            }
        }
        
        public static string SignalAndAnalogOutputMustHaveSameUnits {
            get {
                return ResourceManager.GetString(StringTable.Get(15551), resourceCulture);
            }
        }
        
        public static string SignalCouplingInconsistentWithSensorOutputType {
            get {
                return ResourceManager.GetString(StringTable.Get(9834), resourceCulture);
            }
        }
        
        public static string SilRelayMustBeLatched {
            get {
                return ResourceManager.GetString(StringTable.Get(8646), resourceCulture);
            }
        }
        
        public static string SilRelayMustBeNormallyEnergized {
            get {
                return ResourceManager.GetString(StringTable.Get(11912), resourceCulture);
            }
        }
        
        public static string SingleChannelA {
            get {
                return ResourceManager.GetString(StringTable.Get(11944), resourceCulture);
            }
        }
        
        public static string SingleChannelB {
            get {
                return ResourceManager.GetString(StringTable.Get(11609), resourceCulture);
            }
        }
        
        public static string SingleChannelC {
            get {
                return ResourceManager.GetString(StringTable.Get(11598), resourceCulture);
            }
        }
        
        public static string SingleChannelD {
            get {
                return ResourceManager.GetString(StringTable.Get(11552), resourceCulture);
            }
        }
        
        public static string SingleProcessingBlockInDualBearingAbsoluteProcessingBlockMustBeInFixedFrequency {
            get {
                return ResourceManager.GetString(StringTable.Get(11382), resourceCulture);
            }
        }
        
        public static string SingleProcessingBlockInDualShaftAbsoluteProcessingBlockMustBeInFixedFrequency {
            get {
                return ResourceManager.GetString(StringTable.Get(11088), resourceCulture);
            }
        }
        
        public static string SingleProcessingBlockInDualShaftRelativeProcessingBlockMustBeInFixedFrequency {
            get {
                return ResourceManager.GetString(StringTable.Get(11014), resourceCulture);
            }
        }
        
        public static string TheMeasurementRangeOfTheTwoSensorChainsMustOverlap {
            get {
                return ResourceManager.GetString(StringTable.Get(11243), resourceCulture);
            }
        }
        
        public static string UnexpectedElectricalPhysicalQuantityValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(11172), resourceCulture);
            }
        }
        
        public static string UnexpectedPhysicalQuantityValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(10859), resourceCulture);
            }
        }
        
        public static string Vm600_1u_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(10964), resourceCulture);
            }
        }
        
        public static string Vm600_6u_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(11003), resourceCulture);
            }
        }
        
        public static string Vm600_Devices_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(10895), resourceCulture);
            }
        }
        
        public static string Vm600_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(10620), resourceCulture);
            }
        }
        
        public static string Vm600Cards_InvalidSlot {
            get {
                return ResourceManager.GetString(StringTable.Get(10593), resourceCulture);
            }
        }
        
        public static string Vm600Cards_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(10706), resourceCulture);
            }
        }
        
        public static string Vm600DynamicInputChannel_HighPassAnalogFilter_off {
            get {
                return ResourceManager.GetString(StringTable.Get(10690), resourceCulture);
            }
        }
        
        public static string Vm600OperatingTemperatureOutOfRangeValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(10674), resourceCulture);
            }
        }
        
        public static string Vm600PhysicalLocation_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(10304), resourceCulture);
            }
        }
        
        public static string Vm600PowerConsumptionExceededValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(10260), resourceCulture);
            }
        }
        
        public static string Vm600PowerConsumptionLimitValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(10287), resourceCulture);
            }
        }
        
        public static string Vm600Psu_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(10472), resourceCulture);
            }
        }
        
        public static string Vm600Psu2_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(10419), resourceCulture);
            }
        }
        
        public static string Vm600PsuMode_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(22362), resourceCulture);
            }
        }
        
        public static string Vm600PsuRearPanel_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(22381), resourceCulture);
            }
        }
        
        public static string Vm600Rack_Card_Slot_Default_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(22323), resourceCulture);
            }
        }
        
        public static string Vm600RackSubType_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(21272), resourceCulture);
            }
        }
        
        public static string Vm600RackType_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(21302), resourceCulture);
            }
        }
        
        public static string Vm600UserId_Name {
            get {
                return ResourceManager.GetString(StringTable.Get(21283), resourceCulture);
            }
        }
        
        public static string XandYProximityProbeSensorOrientations90DegreesValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(21458), resourceCulture);
            }
        }
        
        public static string XandYSensorOrientations0Or180DegreesValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(21397), resourceCulture);
            }
        }
        
        public static string XandYSensorOrientations30DegreesValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(23594), resourceCulture);
            }
        }
        
        public static string XandYSensorOrientations90DegreesValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(23807), resourceCulture);
            }
        }
        
        public static string XandYVelocityOrAccelerometerSensorOrientations90DegreesValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(23680), resourceCulture);
            }
        }
        
        public static string XSensorOrientations0Or180DegreesValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(23362), resourceCulture);
            }
        }
        
        public static string XSingleChannel {
            get {
                return ResourceManager.GetString(StringTable.Get(23319), resourceCulture);
            }
        }
        
        public static string YSensorOrientations0Or180DegreesValidation {
            get {
                return ResourceManager.GetString(StringTable.Get(23300), resourceCulture);
            }
        }
        
        public static string YSingleChannel {
            get {
                return ResourceManager.GetString(StringTable.Get(23337), resourceCulture);
            }
        }
    }
}
