namespace ch.AlraBex.Lantaria.Common.Configuration;

public enum AddressBaseType
{
	ZeroBased,
	OneBased
}
