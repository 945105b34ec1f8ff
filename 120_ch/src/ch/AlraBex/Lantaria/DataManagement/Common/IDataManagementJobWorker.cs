using System;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement.Common
{
   public interface IDataManagementJobWorker : IBackgroundWorker, IDisposable
   {
   }
}
