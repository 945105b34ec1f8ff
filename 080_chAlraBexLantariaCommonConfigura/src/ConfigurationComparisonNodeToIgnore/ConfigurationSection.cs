/*
 * Configuration areas with explicit values; Unknown = 0 is the default value.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;

public enum ConfigurationSection
{
    Unknown = 0,
    Protection = 1,
    Monitoring = 2,
    Parameter = 3,
    HardwareCapabilities = 4
}
