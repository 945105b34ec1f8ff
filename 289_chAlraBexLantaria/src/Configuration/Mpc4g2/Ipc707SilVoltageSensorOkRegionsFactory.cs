using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Factory for providing Mpc4g2SensorOkRegions for Voltage Sensors using Ipc707Sil
	/// </summary>
	public class Ipc707SilVoltageSensorOkRegionsFactory : IMpc4g2SensorOkRegionsFactory
	{
		/// <summary>
		/// The sensor-or-cable band is 5.5 to 6.5 V, directly above the IPC707 band of 4.5 to 5.5
		/// V. The bands share 5.5 V as a bound.
		/// </summary>
		private static readonly ch.AlraBex.Lantaria.PhysicalValue _sensorOrCableFailureMin = new ch.AlraBex.Lantaria.PhysicalValue(5.5f, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Volt, true);

		private static readonly ch.AlraBex.Lantaria.PhysicalValue _sensorOrCableFailureMax = new ch.AlraBex.Lantaria.PhysicalValue(6.5f, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Volt, true);

		private static readonly ch.AlraBex.Lantaria.PhysicalValue _ipc707FailureMin = new ch.AlraBex.Lantaria.PhysicalValue(4.5f, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Volt, true);

		private static readonly ch.AlraBex.Lantaria.PhysicalValue _ipc707FailureMax = new ch.AlraBex.Lantaria.PhysicalValue(5.5f, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Volt, true);

		/// <summary>
		/// Checks whether this factory is applicable for the given sensor chain.
		/// </summary>
		/// <param name="sensorChain">Sensor chain to check</param>
		/// <returns>True if this factory is applicable, false otherwise.</returns>
		public bool IsApplicable(ISensorChain sensorChain)
		{
			ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComposedSensorChain composedSensorChain = sensorChain as ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComposedSensorChain;
			// Only composed chains with the Ipc707Sil conditioner qualify. Anything else returns
			// false.
			if (composedSensorChain != null && Conditioners.Ipc707Sil.Equals(composedSensorChain.ConditionerConfiguration.Conditioner))
			{
				// Takes voltage outputs only, which is the complement of the current factory.
				return composedSensorChain.IsOutputUnitVoltage;
			}
			return false;
		}

		/// <summary>
		/// Returns the sensor ok regions for this factory's sensor chain.
		/// </summary>
		/// <param name="sensorChain">Sensor chain to get the sensor ok regions for</param>
		/// <returns>The set of sensor ok regions for the factory's sensor chain</returns>
		public IEnumerable<Mpc4g2SensorOkRegion> GetSensorOkRegions(ISensorChain sensorChain)
		{
			// Limits are converted to the reference unit first, so Value and Unit describe the
			// same scale.
			ch.AlraBex.Lantaria.PhysicalValue ipc707FailureMin = _ipc707FailureMin.ConvertToReference();
			ch.AlraBex.Lantaria.PhysicalValue ipc707FailureMax = _ipc707FailureMax.ConvertToReference();
			ch.AlraBex.Lantaria.PhysicalValue sensorOrCableFailureMin = _sensorOrCableFailureMin.ConvertToReference();
			ch.AlraBex.Lantaria.PhysicalValue sensorOrCableFailureMax = _sensorOrCableFailureMax.ConvertToReference();
			// Uses the same indices, names and order as the current factory. Only the limits
			// differ.
			return new Mpc4g2SensorOkRegion[]
			{
				new Mpc4g2SensorOkRegion(1u, ch.AlraBex.Lantaria.Localization.Packages.Vm600.SensorOk.SensorChainFailure, ipc707FailureMin.Value, ipc707FailureMax.Value, ipc707FailureMin.Unit, status: false),
				new Mpc4g2SensorOkRegion(2u, ch.AlraBex.Lantaria.Localization.Packages.Vm600.SensorOk.SensorOrCableFailure, sensorOrCableFailureMin.Value, sensorOrCableFailureMax.Value, sensorOrCableFailureMin.Unit, status: false)
			};
		}
	}
}
