using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls
{
	internal static class PropertyNames
	{
		public const string PortName = nameof(IPoint.PointName);

		public const string SensorSurveillanceSupervisorSensorAngle = nameof(ISinglePoint.Angle);
	}
}
