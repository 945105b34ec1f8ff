/*
 * Maps each analog output operator value to its localized display text from the resources. Any
 * value other than Plus or Minus throws NotSupportedException instead of returning text.
 */
using System;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2;

public static class Mpc4g2AcAnalogOutputOperatorTypeEnumExtension
{
    public static string ToLocalizedString(this Mpc4g2AcAnalogOutputOperator analogOutputOperator) =>
        analogOutputOperator switch
        {
            Mpc4g2AcAnalogOutputOperator.Plus => Vm600.Properties.Resources.Mpc4g2AnalogOutput_Plus,
            Mpc4g2AcAnalogOutputOperator.Minus => Vm600.Properties.Resources.Mpc4g2AnalogOutput_Minus,
            _ => throw new NotSupportedException()
        };
}
