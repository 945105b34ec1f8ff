/*
 * Configuration kinds with explicit values; Unknown = 0 is the default.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;

public enum ConfigurationType
{
    Unknown = 0,
    Device = 1,
    CymeDor = 2,
    Backup = 3
}
