/*
 * A connected object that can also connect, disconnect, test reachability and report version
 * compatibility.
 */
namespace ch.AlraBex.Lantaria.Connectivity
{
    public interface IConnectableObject<T> : IConnectedObject<T>
    {
        bool IsVersionCompatible { get; }

        void Connect();

        void Disconnect();

        bool IsReachable();
    }
}
