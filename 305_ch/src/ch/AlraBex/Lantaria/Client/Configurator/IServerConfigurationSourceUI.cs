using ch.AlraBex.Lantaria.Client.DataInterfaces.Server;

namespace ch.AlraBex.Lantaria.Client.Configurator
{
  internal interface IServerConfigurationSourceUI
  {
    ServerDataInterface GetServerToOpen();
  }
}
