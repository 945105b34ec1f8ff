using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
   /// <summary>
   ///    LANTARIA data item entitiy interface
   /// </summary>
   public interface ILantariaDataItemIdentifier: ILantariaItemIdentifier, IEquatable<ILantariaItemIdentifier>, IEquatable<ILantariaDataItemIdentifier>

   {
      /// <summary>
      ///    Access to entity identifier
      /// </summary>
      new ILantariaDataEntityIdentifier EntityIdentifier { get; }

      /// <summary>
      /// Date and time stamp for current data item when it was processed
      /// </summary>
      DateTime TimeStamp { get; }
   }
}
