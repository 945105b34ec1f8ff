namespace ch.AlraBex.Lantaria.Common.Configuration;

public enum DataDomain
{
	Undefined,
	Machine,
	Device,
	System,
	Dynamic,
	Dms,
	Temporary
}
