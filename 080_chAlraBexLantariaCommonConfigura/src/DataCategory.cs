namespace ch.AlraBex.Lantaria.Common.Configuration;

public enum DataCategory
{
	Unknow,
	SinglePoint,
	Collected
}
