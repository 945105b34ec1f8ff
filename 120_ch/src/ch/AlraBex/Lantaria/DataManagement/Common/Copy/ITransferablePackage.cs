/*
 * A disposable unit of data moved by copy jobs, carrying its content identifier, configuration
 * revisions, optional first and last entry times, a content count and whether it is the last
 * package for its data type.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
   public interface ITransferablePackage : IDisposable
   {
      bool HasData { get; }

      DataRepositoryContentIdentifier Identifier { get; }

      IEnumerable<(LantariaConfigurationIdentifier identifier, int revision)> ConfigurationRevisions { get; }

      DateTime? FirstEntry { get; }

      DateTime? LastEntry { get; }

      bool IsLastPackageForDataType { get; }

      int PackageContentsCount { get; }
   }
}
