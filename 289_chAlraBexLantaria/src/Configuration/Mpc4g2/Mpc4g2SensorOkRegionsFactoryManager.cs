using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	/// <summary>
	/// Manager for all Mpc4g2 sensor OK region factories
	/// </summary>
	public static class Mpc4g2SensorOkRegionsFactoryManager
	{
		private static readonly List<IMpc4g2SensorOkRegionsFactory> _factories;

		/// <summary>
		/// The two built-in factories are registered first, so they take precedence over any
		/// factory registered later.
		/// </summary>
		static Mpc4g2SensorOkRegionsFactoryManager()
		{
			_factories = new List<IMpc4g2SensorOkRegionsFactory>();
			RegisterFactory(new Ipc707SilCurrentSensorOkRegionsFactory());
			RegisterFactory(new Ipc707SilVoltageSensorOkRegionsFactory());
		}

		/// <summary>
		/// Registers a sensor ok regions factory
		/// </summary>
		/// <param name="factory">The sensor ok regions factory to register</param>
		public static void RegisterFactory(IMpc4g2SensorOkRegionsFactory factory)
		{
			// Nothing is deduplicated and there is no locking, so registering the same factory
			// twice adds it twice.
			_factories.Add(factory);
		}

		/// <summary>
		/// Tries to find a sensor ok regions factory that is applicable for the given sensor chain
		/// </summary>
		/// <param name="sensorChain">Sensor chain to find a factory for</param>
		/// <param name="factory">Resulting sensor ok regions factory (null if no factory could be found for the sensor chain)</param>
		/// <returns>True if a sensor ok regions factory was found, false otherwise</returns>
		public static bool TryGetFactory(ISensorChain sensorChain, out IMpc4g2SensorOkRegionsFactory factory)
		{
			// The first applicable factory in registration order wins. Later matches are ignored.
			factory = _factories.FirstOrDefault((IMpc4g2SensorOkRegionsFactory f) => f.IsApplicable(sensorChain));
			return factory != null;
		}
	}
}
