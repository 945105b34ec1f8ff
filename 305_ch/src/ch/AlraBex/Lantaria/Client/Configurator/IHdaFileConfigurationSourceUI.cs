using ch.AlraBex.Lantaria.Client.Configurator.Common;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal interface IHdaFileConfigurationSourceUI
  {
    string GetFileNameToOpen();

    void HandleHdaUpdate(DataInterfaceUpdateEventArgs args);
  }
}
