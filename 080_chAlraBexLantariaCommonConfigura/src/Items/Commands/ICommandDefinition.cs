using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
   /// <summary>
   /// Generic event definition interface
   /// </summary>
   public interface ICommandDefinition : IEquatable<ICommandDefinition>
   {
      /// <summary>
      /// The unique event identifier
      /// </summary>
      Guid Identifier { get; }
   }
}
