/*
 * Domain kinds of a data entity, backed by uint with explicit values 0 to 17, so Undefined = 0 is
 * the default and no value is negative.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

public enum DataEntityDomain : uint
{   
    Undefined = 0,
    FrequencyDomain = 1,
    Speed = 2,
    TimeDomain = 3,
    DcDomain = 4,
    MeasurementAc = 5,
    Gap = 6,
    TimeFiltered = 7,
    Rf = 8,
    AccelerationEnvelope = 9,
    Overall = 10,
    DivideBySpeed = 11,
    Sum = 12,
    Amplitude = 13,
    Spectrum = 14,
    Location = 15,
    Interpolation = 16,
    External = 17
}
