/*
 * Computes the device input offset as the sensor input offset minus the range minimum divided by
 * sensitivity, both values in reference units. For example, 2 − (−10 / 5) gives 4.
 */
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;

public static class XmxSensorChainSerializationHelper
{
  public static float GetOffsetConvertedToReference(IXmxInputChannel inputChannel)
  {
    float num = inputChannel.SensorChain.SensorSystemRange.MinimumPhysicalValue.ConvertToReference(false).Value;
    float valueInBaseUnit = (float) inputChannel.SensorChain.Sensitivity;
    return inputChannel.SensorChain.SensorSystemInputOffset.ConvertToReference(false).Value - num / valueInBaseUnit;
  }
}
