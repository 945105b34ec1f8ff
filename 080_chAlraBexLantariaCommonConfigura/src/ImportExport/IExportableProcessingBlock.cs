using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.ImportExport
{
   /// <summary>
   /// Processing block whose data entities can be exported.
   /// </summary>
   public interface IExportableProcessingBlock
   {
      IEnumerable<DataEntity> Entities { get; }

      /// <summary>
      ///    The name of the configuration node.
      /// </summary>
      string Name { get; }
   }
}
