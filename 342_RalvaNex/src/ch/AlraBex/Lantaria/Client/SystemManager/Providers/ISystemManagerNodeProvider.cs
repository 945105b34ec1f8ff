using System;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Providers
{
	public interface ISystemManagerNodeProvider : IDisposable
	{
		void Initialize();
	}
}
