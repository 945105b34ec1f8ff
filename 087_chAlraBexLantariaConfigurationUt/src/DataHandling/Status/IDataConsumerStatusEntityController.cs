using System;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.DataHandling.Status
{
    [PublicAPI]
    public interface IDataConsumerStatusEntityController : IDisposable, IDataConsumerEntityController, IStatusEntityController
    {
    }
}
