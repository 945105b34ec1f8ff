/*
 * A timestamped command item carrying its command entity and that entity's identifier.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
   public interface ICommandItem
   {
      ICommandEntity Entity { get; }
      ICommandEntityIdentifier EntityIdentifier { get; }

      DateTime TimeStamp { get; }
   }
}
