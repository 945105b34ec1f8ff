/*
 * Checks that a SingleChannelProperties is complete: a referenced channel needs its referenced
 * input channel, and any other mode needs both its own sensor chain and its own orientation. Null
 * or any other type fails.
 */
using System.ComponentModel.DataAnnotations;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core
{
    public class SingleChannelValidationAttribute : ValidationAttribute
    {
        public override bool IsValid(object value)
        {
            if (value is SingleChannelProperties channelProperties)
            {
                return channelProperties.InputChannelMode switch
                {
                    InputChannelMode.ReferencedInputChannel => channelProperties.ReferencedInputChannel != null,
                    _ => channelProperties.OwnSensorChain != null && channelProperties.OwnSensorOrientation != null,
                };
            }
            return false;
        }
    }
}
