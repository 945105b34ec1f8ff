namespace ch.AlraBex.Lantaria.Common.Configuration
{
	using System.Collections.Generic;
	using System.Linq;
	using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

	public static class SignalCouplingHelper
	{
		public static IEnumerable<SensorOutputType> GetCompatibleSensorOutputTypes(SignalCoupling coupling)
		{
			var result = new List<SensorOutputType>();
			if (coupling.HasFlag(SignalCoupling.AcWithDcExtraction))
			{
				result.Add(SensorOutputType.DynamicAc);
			}
			if (coupling.HasFlag(SignalCoupling.Ac))
			{
				result.Add(SensorOutputType.Ac);
			}
			if (coupling.HasFlag(SignalCoupling.AcDc))
			{
				result.Add(SensorOutputType.DynamicAc);
			}
			if (coupling.HasFlag(SignalCoupling.Dc))
			{
				result.Add(SensorOutputType.QuasiStaticDc);
				result.Add(SensorOutputType.DynamicAc);
			}
			if (coupling.HasFlag(SignalCoupling.Tacho))
			{
				result.Add(SensorOutputType.Pulses);
			}
			return result.Distinct().ToArray();
		}

		public static IEnumerable<SensorOutputType> GetAvailableSensorOutputTypesForSensorFamily(SensorFamily sensorFamily)
		{
			if (sensorFamily == null)
			{
				return Enumerable.Empty<SensorOutputType>();
			}
			return GetCompatibleSensorOutputTypes(sensorFamily.AllowedCouplings);
		}
	}
}
