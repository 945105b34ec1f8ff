using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items
{
   /// <summary>
   ///    Entity interface
   /// </summary>
   /// <remarks>
   ///    Not technically true data. Entities describe the concept of data, but contain no actual instances of observations.
   ///    The relations, hierarchy of <see cref="ILantariaEntityIdentifier" />:
   ///    <see cref="ILantariaEntity" /> = <see cref="ILantariaEntityIdentifier" /> without any data
   ///    <see cref="ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItem" /> = entity
   ///    <see cref="ch.AlraBex.Lantaria.Common.Configuration.Items.Data.ILantariaDataItemIdentifier" /> = identifier w/o entity &
   ///    without data
   /// </remarks>
   public interface ILantariaEntity
   {
      /// <summary>
      ///    Name of current entity
      /// </summary>
      string EntityName { get; }

      /// <summary>
      ///    Is current entity currently in use
      /// </summary>
      bool IsEntityActive { get; }

      /// <summary>
      ///    The unique id of entity
      /// </summary>
      ILantariaEntityIdentifier Identifier { get; }

      /// <summary>
      ///    All sources entities of current entity
      /// </summary>
      IEnumerable<ILantariaEntity> SourceEntities { get; }

      /// <summary>
      ///    Current entity data domain
      /// </summary>
      DataDomain DataDomain { get; }

      /// <summary>
      ///    Current entity data type
      /// </summary>
      DataType DataType { get; }
   }
}
