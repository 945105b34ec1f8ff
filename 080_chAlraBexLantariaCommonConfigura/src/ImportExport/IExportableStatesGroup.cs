using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Common.Configuration.ImportExport
{
   /// <summary>
   /// Interface for entity(s) that can export to CSV
   /// </summary>
   public interface IExportableStatesGroup
   {
      /// <summary>
      /// Returns the set of WMS entities that should be exported to CSV
      /// </summary>
      IEnumerable<ILantariaStateEntity> StateEntities { get; }

      /// <summary>
      /// The name of the configuration node.
      /// </summary>
      string Name { get; }
   }
}
