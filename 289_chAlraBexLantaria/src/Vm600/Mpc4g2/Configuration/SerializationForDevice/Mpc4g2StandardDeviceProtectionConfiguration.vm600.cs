namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
	public partial class Mpc4g2StandardDeviceProtectionConfiguration
	{
		private const string AxialPositionCollarProcessingBlockTag = "axialPositionCollarProcessingBlock";

		private const string AxialPositionShaftEndProcessingBlockTag = "axialPositionShaftEndProcessingBlock";

		private const string DmfDualShaftAbsoluteVibrationProcessingBlocktag = "dmfDualShaftAbsoluteVibrationProcessingBlock";

		private const string DmfMeasurementCategoryTag = "dmfMeasurementCategory";

		private const string DualDifferentialExpansionCollarProcessingBlockTag = "dualDifferentialExpansionCollarProcessingBlock";

		private const string DualRotorExpansionCollarProcessingBlockTag = "dualRotorExpansionCollarProcessingBlock";

		private const string DualSensorTag = "dualSensor";

		private const string DualSensorsAxialPositionTag = "dualSensorsAxialPosition";

		private const string DualTaperSensorTag = "dualTaperSensor";

		private const string FuctionIdAttribute = "fuctionId";

		private const string InputAOutputIdAttribute = "inputAOutputId";

		private const string InputBOutputIdAttribute = "inputBOutputId";

		private const string IntegrationCountAttribute = "integrationCount";

		private const string MeasurementOutputNumberTag = "measurementOutputNumber";

		private const string NameTag = "name";

		private const string ProcessingChannelIdAttribute = "processingChannelId";

		private const string RadialVibrationProcessingBlockTag = "radialVibrationProcessingBlock";

		private const string RadialVibrationSingleProcessingBlockTag = "radialVibrationSingleProcessingBlock";

		private const string RampAngleTag = "rampAngle";

		private const string RampAngleYTag = "rampAngleY";

		private const string RangeInvertedTag = "rangeInverted";

		private const string RotorExpansionDualTaperSensorTag = "rotorExpansionDualTaperSensor";

		private const string RotorExpansionRadialVibrationProcessingBlockTag = "rotorExpansionRadialVibrationProcessingBlock";

		private const string RotorExpansionRadialVibrationSingleProcessingBlockTag = "rotorExpansionRadialVibrationSingleProcessingBlock";

		private const string SensorGapXTag = "sensorGapX";

		private const string SensorGapYTag = "sensorGapY";

		private const string SensorsSameOrientationTag = "sensorsSameOrientation";

		private const string SingleTaperSensorTag = "singleTaperSensor";

		private const string VotingLogicTag = "votingLogic";

		private const string XInputChannelIdAttribute = "xInputChannelId";

		private const string YInputChannelIdAttribute = "yInputChannelId";
	}
}
