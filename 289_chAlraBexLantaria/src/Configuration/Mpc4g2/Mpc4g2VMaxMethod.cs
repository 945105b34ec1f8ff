/*
 * Defines two VMax calculation methods, each linked to a ProcessingBlocks resource entry by its
 * LocalizedDisplayName attribute. Numbering starts at 1, so a default or zero value matches no
 * member.
 */
using ch.AlraBex.Lantaria.Converters;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Localization.Packages.Vm600;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    [TypeConverter(typeof(EnumDisplayNameTypeConverter))]
    public enum Mpc4g2VMaxMethod
    {
        [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.VMaxCalculationMethod_B))]
        XyMaxDiscriminator = 1,

        [LocalizedDisplayName(typeof(ProcessingBlocks), nameof(ProcessingBlocks.VMaxCalculationMethod_C))]
        MeasurementOfVmax = 2
    }
}
