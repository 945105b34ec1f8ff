/*
 * Severity of an OPC UA quality, numbered 0 to 3.
 */
namespace ch.AlraBex.Lantaria.OpcUa.Data.Quality;

public enum OpcUaQualitySeverity : uint
{
    Good = 0,
    Uncertain = 1,
    Bad = 2,
    Reserved = 3
}
