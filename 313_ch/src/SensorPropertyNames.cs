/// <summary>
/// Holds the string key for the delay of the sensor-OK check.
/// </summary>
internal static class SensorPropertyNames
{
    public const string SENSOR_OK_CHECK_DELAY = "SensorOkCheckDelay";
}
