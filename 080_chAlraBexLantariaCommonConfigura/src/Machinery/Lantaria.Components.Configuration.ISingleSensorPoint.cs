/*
 * Describes a single point tied to a sensor, exposing the sensor family and a sensor orientation
 * value.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Common.Configuration.Machinery
{
  public interface ISingleSensorPoint : ISinglePoint
  {
    SensorFamily SensorFamily { get; }

    SensorOrientationValue SensorOrientationValue { get; }
  }
}
