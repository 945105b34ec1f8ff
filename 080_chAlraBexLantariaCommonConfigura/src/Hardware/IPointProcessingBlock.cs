using ch.AlraBex.Lantaria.Common.Configuration.Hardware.Descriptor;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;

namespace ch.AlraBex.Lantaria.Common.Configuration.Hardware;

public interface IPointProcessingBlock : IPoint, IProcessingBlock
{
	ProcessingBlockDescriptor ProcessingBlockDescriptor { get; }
}
