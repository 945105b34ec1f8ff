using System;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.DataRepository.Hd
{
	public interface IHdConfigurationFileMapping
	{
		Guid Id { get; }

		int Revision { get; }

		DateTime LastModificaton { get; }

		DateTime ActivationDate { get; }

		DateTime DeactivationDate { get; }

		ConfigurationStatus Status { get; }

		string FilePath { get; }
	}
}
