using System;
using System.Reflection;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Attributes;
using ch.AlraBex.Lantaria.Configuration.Xmc;

namespace ch.AlraBex.Lantaria.Configuration.Validation.Xmc;

public class SpeedDataEntityValidator : Validator
{
    public override Boolean IsValid( IConfigurationNode configurationNode, PropertyInfo property )
    {
        var speedReference = property.GetValue( configurationNode, null ) as XmcMachineScalarDataEntity;
        return speedReference == null || speedReference.IsSpeedDataEntity();
    }
}
