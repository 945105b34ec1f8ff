/*
 * Writes transferable packages into a repository, optionally with data-reduction descriptors, and
 * exposes the list of configurations it works against.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.DataManagement.Common.DataReduction;
using ch.AlraBex.Lantaria.DataRepository;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
   public interface IDataRepositoryImporter<T> : IDisposable where T : ITransferablePackage
   {
      List<LantariaConfiguration> CurrentConfigurations { get; set; }

      /// <summary>
      /// The out values report how many items were imported, a count, and whether flagging is
      /// required.
      /// </summary>
      bool TryImport( T package, IEnumerable<IDataReductionDescriptor> dataReductionDescriptors, out long countImported, out long count, out bool requireFlagging );

      void Flush( );

      IEnumerable<Tuple<DataRepositoryContentIdentifier, DataType>> GetTypesToImport( );
   }
}
