namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.Export;

public enum ObjectDefinitionType
{
    Unknown
}
