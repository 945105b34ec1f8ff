/*
 * Immutable pair holding an entity's previous identifier and the identifier replacing it, both
 * fixed at construction and only readable afterwards.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
    public class UpdateEntityIdInfo
    {
        public Guid PreviousId { get;}

        public Guid NewId { get; }

        public UpdateEntityIdInfo(Guid previousId, Guid newId)
        {
            PreviousId = previousId;
            NewId = newId;
        }
    }
}
