/*
 * Five numbered severities, followed by four special states outside that scale.
 */
namespace ch.AlraBex.Lantaria.Client.Mimic.Common.Properties
{
	public enum MimicSeverityLevel
	{
		Severity0,
		Severity1,
		Severity2,
		Severity3,
		Severity4,
		NotApplicable,
		Unknown,
		Disabled,
		FaultySpeed
	}
}
