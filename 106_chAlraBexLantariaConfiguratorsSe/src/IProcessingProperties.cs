namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

public interface IProcessingProperties
{
}
