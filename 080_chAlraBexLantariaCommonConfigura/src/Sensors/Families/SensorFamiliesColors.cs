/*
 * Maps each sensor family to a fixed display colour and keeps a separate fallback colour for
 * families absent from the map.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Colors;

namespace ch.AlraBex.Lantaria.Common.Configuration.Sensors.Families
{
	public static class SensorFamiliesColors
	{
		/// <summary>
		/// The collection initializer calls Add for each entry, so a repeated family key would
		/// throw when the class is first initialized.
		/// </summary>
		public static readonly Dictionary<SensorFamily, Color> SENSOR_COLORS = new Dictionary<SensorFamily, Color>
		{
			{SensorFamilies.ProximityProbes, new Color(0xFFAB47BC)},
			{SensorFamilies.VelocitySensors, new Color(0xFF26A69A)},
			{SensorFamilies.Accelerometers, new Color(0xFF5C6BC0)},
			{SensorFamilies.PressureSensors, new Color(0xFF9CCC65)},
			{SensorFamilies.TemperatureSensors, new Color(0xFFEF5350)},
			{SensorFamilies.Tachometers, new Color(0xFFFFA726)},
			{SensorFamilies.Lvdts, new Color(0xFFFFEE58)},
			{SensorFamilies.AirGapSensors, new Color(0xFF29B6F6)},
			{SensorFamilies.MagneticFluxSensors, new Color(0xFFB5733C)},
			{SensorFamilies.OtherSensors, new Color(0xFF8C6E63)}
		};

		public static readonly Color DEFAULT_COLOR = new Color(0xFF8D6E63);
	}
}
