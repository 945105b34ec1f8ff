using ch.AlraBex.Lantaria.Common.DataServer;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Server.Common
{
    public abstract partial class DataServer
    {
        public IPerformanceCounter QueueLengthCounter => DataServerQueueLengthCounter;

        void IDataServer.Start()
        {
            Start();
        }
    }
}
