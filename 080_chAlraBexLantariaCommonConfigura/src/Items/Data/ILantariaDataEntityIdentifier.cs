/*
 * Data entity identifier made of an Id, a SubId and a configuration revision, equatable with both
 * general entity identifiers and data entity identifiers.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
   /// <summary>
   /// LANTARIA data entity identifier interface
   /// </summary>
   public interface ILantariaDataEntityIdentifier: ILantariaEntityIdentifier, IEquatable<ILantariaEntityIdentifier>, IEquatable<ILantariaDataEntityIdentifier>
   {
      Guid Id { get; }
      Guid SubId { get; }
      int ConfigurationRevision { get; }
   }
}
