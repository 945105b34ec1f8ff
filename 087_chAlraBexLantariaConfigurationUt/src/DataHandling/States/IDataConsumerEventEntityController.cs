using System;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.States
{
    [PublicAPI]
    public interface IDataConsumerEventEntityController : IDisposable, IDataConsumerEntityController, IEventEntityController
    {
    }
}
