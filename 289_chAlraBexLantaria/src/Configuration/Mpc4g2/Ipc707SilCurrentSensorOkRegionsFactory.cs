using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Standard.Vm600;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Factory for providing Mpc4g2SensorOkRegions for Current Sensors using Ipc707Sil
	/// </summary>
	public class Ipc707SilCurrentSensorOkRegionsFactory : IMpc4g2SensorOkRegionsFactory
	{
		/// <summary>
		/// The sensor-or-cable band is 10.5 to 11.5 mA, just above the IPC707 band of 9.5 to 10.5
		/// mA. The two bands share 10.5 mA as a bound.
		/// </summary>
		private static readonly ch.AlraBex.Lantaria.PhysicalValue _sensorOrCableFailureMin = new ch.AlraBex.Lantaria.PhysicalValue(10.5f, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Milliampere, true);

		private static readonly ch.AlraBex.Lantaria.PhysicalValue _sensorOrCableFailureMax = new ch.AlraBex.Lantaria.PhysicalValue(11.5f, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Milliampere, true);

		private static readonly ch.AlraBex.Lantaria.PhysicalValue _ipc707FailureMin = new ch.AlraBex.Lantaria.PhysicalValue(9.5f, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Milliampere, true);

		private static readonly ch.AlraBex.Lantaria.PhysicalValue _ipc707FailureMax = new ch.AlraBex.Lantaria.PhysicalValue(10.5f, ch.AlraBex.Lantaria.SystemUnitsProvider.Units.Milliampere, true);

		/// <summary>
		/// Checks whether this factory is applicable for the given sensor chain.
		/// </summary>
		/// <param name="sensorChain">Sensor chain to check</param>
		/// <returns>True if this factory is applicable, false otherwise.</returns>
		public bool IsApplicable(ISensorChain sensorChain)
		{
			ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComposedSensorChain composedSensorChain = sensorChain as ch.AlraBex.Lantaria.Common.Configuration.Sensors.ComposedSensorChain;
			// Only composed chains whose conditioner equals Ipc707Sil qualify. Other chain types
			// return false.
			if (composedSensorChain != null && Conditioners.Ipc707Sil.Equals(composedSensorChain.ConditionerConfiguration.Conditioner))
			{
				// Takes only non-voltage outputs, which is the complement of the voltage factory,
				// so each IPC707 SIL chain matches exactly one factory.
				return !composedSensorChain.IsOutputUnitVoltage;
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
			// Each limit is converted to the reference unit before its Value is read, so region
			// limits are expressed in that unit and not necessarily in mA.
			ch.AlraBex.Lantaria.PhysicalValue ipc707FailureMin = _ipc707FailureMin.ConvertToReference();
			ch.AlraBex.Lantaria.PhysicalValue ipc707FailureMax = _ipc707FailureMax.ConvertToReference();
			ch.AlraBex.Lantaria.PhysicalValue sensorOrCableFailureMin = _sensorOrCableFailureMin.ConvertToReference();
			ch.AlraBex.Lantaria.PhysicalValue sensorOrCableFailureMax = _sensorOrCableFailureMax.ConvertToReference();
			// Index 1 is the chain-failure band and index 2 is the sensor-or-cable band. Both have
			// status false.
			return new Mpc4g2SensorOkRegion[]
			{
				new Mpc4g2SensorOkRegion(1u, ch.AlraBex.Lantaria.Localization.Packages.Vm600.SensorOk.SensorChainFailure, ipc707FailureMin.Value, ipc707FailureMax.Value, ipc707FailureMin.Unit, status: false),
				new Mpc4g2SensorOkRegion(2u, ch.AlraBex.Lantaria.Localization.Packages.Vm600.SensorOk.SensorOrCableFailure, sensorOrCableFailureMin.Value, sensorOrCableFailureMax.Value, sensorOrCableFailureMin.Unit, status: false)
			};
		}
	}
}
