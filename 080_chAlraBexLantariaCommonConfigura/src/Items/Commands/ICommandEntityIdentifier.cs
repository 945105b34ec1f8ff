using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
   /// <summary>
   /// Generic event identifier interface
   /// </summary>
   public interface ICommandEntityIdentifier : IEquatable<ICommandEntityIdentifier>
   {
      /// <summary>
      /// Monitoring configuration
      /// </summary>
      Guid ConfigurationNodeId { get; }

      /// <summary>
      /// Revision of monitoring configuration
      /// </summary>
      int ConfigurationNodeRevision { get; }

      Guid DefinitionId { get; }
   }
}
