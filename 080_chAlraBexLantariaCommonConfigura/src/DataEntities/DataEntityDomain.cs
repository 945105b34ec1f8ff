namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

/// <summary>
/// Stored as uint; Undefined is 0, so an unset domain reads as Undefined.
/// </summary>
public enum DataEntityDomain : uint
{   
    Undefined = 0,
    FrequencyDomain = 1,
    Speed = 2,
    TimeDomain = 3,
    DcDomain = 4
}
