/*
 * Reads transferable packages asynchronously and reports how many data types it will export.
 */
using System;
using System.Threading.Tasks;

namespace ch.AlraBex.Lantaria.DataManagement.Common.Copy
{
   public interface IDataRepositoryExporter<T> : IDisposable where T : ITransferablePackage
   {
      int DataTypesToExportCount { get; }

      Task<T> ReadAsync( );
   }
}
