namespace ch.AlraBex.Lantaria.Common.Configuration
{
	public interface IAnalogOutput : IConfigurationNode
	{
		PhysicalValue SensitivityElectricalValue { get; set; }

		Unit SensitivityPhysicalUnit { get; set; }

		PhysicalValue Offset { get; set; }

		PhysicalQuantity PhysicalQuantity { get; }
	}
}
