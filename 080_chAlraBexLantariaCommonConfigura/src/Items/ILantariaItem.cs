using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items
{
   /// <summary>
   ///    Generici LANTARIA item interface
   /// </summary>
   public interface ILantariaItem
   {
      /// <summary>
      ///    The access way to entity identifier
      /// </summary>
      ILantariaEntityIdentifier EntityIdentifier { get; }

      /// <summary>
      ///    The unique id of item
      /// </summary>
      ILantariaItemIdentifier Identifier { get; }

      /// <summary>
      ///    Timestamp item generation/creation
      /// </summary>
      DateTime TimeStamp { get; }

      /// <summary>
      ///    Current type of items
      /// </summary>
      LantariaItemType Type { get; }
   }
}
