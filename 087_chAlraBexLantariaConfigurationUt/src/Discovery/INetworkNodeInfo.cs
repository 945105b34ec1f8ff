namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
    public interface INetworkNodeInfo
    {
        INetworkNode NetworkNode { get; }
    }
}
