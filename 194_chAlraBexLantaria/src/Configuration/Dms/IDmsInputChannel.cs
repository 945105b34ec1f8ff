using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsInputChannel : IInputChannel
	{
		DmsModule Module { get; }
	}
}
