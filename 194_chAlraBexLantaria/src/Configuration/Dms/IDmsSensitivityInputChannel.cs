namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsSensitivityInputChannel : IDmsInputChannel
	{
		PhysicalValue SensitivityElectricalValue { get; set; }

		Unit SensitivityPhysicalUnit { get; set; }

		PhysicalValue InputRange { get; }

		PhysicalValue MinMeasurementRangeValue { get; }

		PhysicalValue MaxMeasurementRangeValue { get; }
	}
}
