using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware;

public interface IPointProcessingBlock : IPoint
{
	ProcessingBlockDescriptor ProcessingBlockDescriptor { get; }
}
