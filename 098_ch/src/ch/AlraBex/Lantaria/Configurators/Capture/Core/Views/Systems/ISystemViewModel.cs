using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Core.Views.Systems;

public interface ISystemViewModel
{
    ISystem System { get; }
}
