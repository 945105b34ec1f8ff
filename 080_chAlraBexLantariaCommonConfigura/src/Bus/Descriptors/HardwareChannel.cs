namespace ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;

public enum HardwareChannel
{
	InputChannel
}
