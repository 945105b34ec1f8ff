namespace ch.AlraBex.Lantaria.Common.Configuration;

public enum DataDomain
{
	Undefined,
	Machine,
	Device,
	System,
	Dynamic,
	Dms,
	Temporary,
	Item,
	Monitoring,
	Configuration,
	Measurement,
	Protection,
	Time,
	TimePeriod,
	Both,
	Frequency = 15,
	Static = 16,
	Overall = 17
}
