namespace ch.AlraBex.Lantaria.DataRepository.Hda;

internal class ConfigurationAccessResources
{
}
