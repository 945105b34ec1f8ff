/*
 * Checks that a hysteresis PhysicalValue does not exceed the smallest gap between consecutive
 * alarm limits, all in reference units.
 */
using System.Reflection;

namespace ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes
{
  public class HysteresisValidator : Validator
  {
    public override bool IsValid(IConfigurationNode configurationNode, PropertyInfo property)
    {
      // The node must be an IFixedLimitsAlarm, or this cast throws.
      var limitsAlarmNode = (Alarms.IFixedLimitsAlarm)configurationNode;
      var hysValue = property.GetValue(configurationNode, null) as PhysicalValue;
      if (hysValue != null)
      {
        float minDiff = float.MinValue;
        float minReferenceDiff = float.MaxValue;
        foreach (var physValue in limitsAlarmNode.Limits)
        {
          var currentReferenceValue = physValue.ConvertToReference().Value;
          // Each gap is the current limit minus the previous one in Limits order. Limits 10, 30,
          // 35 give gaps 20 and 5, so hysteresis 5 passes and 6 fails. With no limits, any value
          // passes.
          var diffReference = currentReferenceValue - minDiff;
          if (diffReference < minReferenceDiff)
          {
            minReferenceDiff = diffReference;
          }
          minDiff = currentReferenceValue;
        }


        var hysReferenceValue = hysValue.ConvertToReference().Value;
        return hysReferenceValue <= minReferenceDiff;
      }
      return true;
    }
  }
}
