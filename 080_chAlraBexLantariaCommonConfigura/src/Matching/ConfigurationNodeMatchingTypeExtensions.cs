/*
 * Maps each matching type to the severity that GetResultInfo reports along with its message. Only
 * None and the two Multiple types are warnings; every single match is information, whether it is
 * in the machinery or the hardware view and whether or not it is by id. Any value outside the
 * eight named members throws ArgumentOutOfRangeException naming the parameter.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Matching;

public static class ConfigurationNodeMatchingTypeExtensions
{
    public static Result GetResult(this ConfigurationNodeMatchingType matchingType)
    {
        return matchingType switch
               {
                       ConfigurationNodeMatchingType.None                           => Result.Warning,
                       ConfigurationNodeMatchingType.SingleInMachineryView          => Result.Information,
                       ConfigurationNodeMatchingType.SingleInMachineryViewWithSameId => Result.Information,
                       ConfigurationNodeMatchingType.SingleInHardwareViewNoneInMachineryView => Result.Information,
                       ConfigurationNodeMatchingType.SingleInHardwareViewMultipleInMachineryView => Result.Information,
                       ConfigurationNodeMatchingType.SingleInHardwareViewWithId => Result.Information,
                       ConfigurationNodeMatchingType.MultipleInHardwareView => Result.Warning,
                       ConfigurationNodeMatchingType.MultipleInMachineryView => Result.Warning,
                       _                                                            => throw new ArgumentOutOfRangeException(nameof(matchingType))
               };
    }
}
