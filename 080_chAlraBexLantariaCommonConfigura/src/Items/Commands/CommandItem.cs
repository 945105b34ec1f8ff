/*
 * Abstract base for command items: holds the target entity and stamps the creation time from
 * LantariaEnvironment.Instance.Now.
 */
using System;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Commands
{
    public abstract class CommandItem : ICommandItem
    {
        public ICommandEntity Entity { get; set; }
        /// <summary>
        /// Reads through Entity on every access, so Entity must be set before this is read.
        /// </summary>
        public ICommandEntityIdentifier EntityIdentifier => Entity.Identifier;
        public DateTime TimeStamp { get; private set; }

        protected CommandItem(ICommandEntity entity)
        {
            Entity = entity;
            TimeStamp = LantariaEnvironment.Instance.Now;
        }
    }
}
