using System;
using System.Collections.Generic;
using System.IO;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Hd
{
	public interface ICsvTransferablePackageImporter : IDisposable
	{
		List<LantariaConfiguration> CurrentConfigurations { get; set; }

		bool TryImport(DataRepositoryContentIdentifier contentIdentifier, Stream inputStream);
	}
}
