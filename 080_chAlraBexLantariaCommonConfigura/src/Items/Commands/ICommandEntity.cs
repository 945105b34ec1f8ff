using System;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
   /// <summary>
   /// Command configured on a node; custom commands have no Definition, so DefinitionId is used to
   /// identify them.
   /// </summary>
   public interface ICommandEntity
   {
      /// <summary>Gets the definition of the command. For custom commands set this to null.</summary>
      ICommandDefinition Definition { get; }

      /// <summary>Gets the definition id of the command.</summary>
      Guid DefinitionId { get; }

      /// <summary>
      /// Identifies the command by node, node revision and definition.
      /// </summary>
      ICommandEntityIdentifier Identifier { get; }
      IConfigurationNode ConfigurationNode { get; }
   }
}
