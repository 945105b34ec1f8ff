using I_HDAPlugin;

namespace ch.AlraBex.Lantaria.OpcHda.Server
{
    public interface IOpcHdaServer : IAppPlugin
    {
    }
}
