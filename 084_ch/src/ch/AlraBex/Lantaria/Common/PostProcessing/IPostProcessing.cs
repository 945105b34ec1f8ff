using System;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Common.PostProcessing
{
	public interface IPostProcessing : IDataProvider, IDataHandler, IDataConsumer, IDataConsumerController, IDisposable
	{
		void Start();

		void Stop();
	}
}
