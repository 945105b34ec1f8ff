using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration;

public interface IBooleanEntity : IDefinedObject
{
	Guid DefinitionId { get; }

	IConfigurationNode ConfigurationNode { get; }

	IDevice Device { get; }

	string Name { get; }

	bool IsActive { get; }

	string TypeName { get; }
}
