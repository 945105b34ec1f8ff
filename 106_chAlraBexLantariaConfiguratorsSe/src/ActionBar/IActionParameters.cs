namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ActionBar;

public interface IActionParameters
{
}
