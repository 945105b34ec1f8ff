using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsInputChannel : IInputChannel, ISinglePoint
	{
		DmsModule Module { get; }
	}
}
