/*
 * Passes a module's analog outputs only when every active output has the same output type, AC or
 * DC. Inactive outputs are ignored. Zero or one active output always passes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ch.AlraBex.Lantaria.Common.Configuration.Validation;
using ch.AlraBex.Lantaria.Common.Configuration.Validation.Validators;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Configuration.Validation
{
    /// <summary>
    /// Reference(s)
    /// AD-01.050.712 - AnalogOutputs_Type.xlsx
    /// </summary>
#pragma warning disable CS0618 // Typ oder Member ist veraltet
    internal class AnalogOutputsOutputTypeValidator : ConfigurationValidatorBase<DmsXtranModule, IEnumerable<DmsXtranAnalogOutput>>
#pragma warning restore CS0618 // Typ oder Member ist veraltet
    {
        public override bool IsValid(DmsXtranModule validable, Func<DmsXtranModule, IEnumerable<DmsXtranAnalogOutput>> propertyGetter, IConfigurationValidationSession validationSession)
        {
            // The filter is lazy, so Count, First and All each enumerate the getter's sequence
            // again.
            var activeAnalogOutputs = propertyGetter(validable).Where(ao => ao.IsActive);

            // Example: active outputs [Ac, Dc] give a count of 2 and a first type of Ac. All then
            // fails on Dc, so the result is false.
            if (activeAnalogOutputs.Count() > 1)
            {
                var firstAnalogOutputType = activeAnalogOutputs.First().OutputType;
                switch (firstAnalogOutputType)
                {
                    case DmsXtranAnalogOutputType.Ac:
                        return activeAnalogOutputs.All(ao => ao.OutputType == DmsXtranAnalogOutputType.Ac);

                    case DmsXtranAnalogOutputType.Dc:
                        return activeAnalogOutputs.All(ao => ao.OutputType == DmsXtranAnalogOutputType.Dc);

                    // Any type other than Ac or Dc throws instead of returning false, but only
                    // when more than one output is active.
                    default:
                        throw new NotSupportedException("Unkown DmsXtranAnalogOutputType");
                }
            }
            return true;
        }
    }
}
