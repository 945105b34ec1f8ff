using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
	public interface IXmcCard : IDevice
	{
		string HostNameOrAddress { get; set; }

		string HostNameOrAddress2 { get; }

		ConnectionMode ConnectionMode { get; set; }

		ItemCollection<XmcProcessingBlock> ProcessingBlocks { get; }

		TimeSpan StandardUpdateRate { get; }
	}
}
