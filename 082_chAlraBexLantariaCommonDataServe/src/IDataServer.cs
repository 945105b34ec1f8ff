using System;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Common.DataServer
{
    public interface IDataServer : IDataConsumer, IDisposable
    {
        IPerformanceCounter QueueLengthCounter { get; }

        void Start();

        void Stop();
    }
}
