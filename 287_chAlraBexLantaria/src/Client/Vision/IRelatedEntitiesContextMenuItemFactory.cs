/*
 * Supplies the context menu items for an entity's related entities, given the entity and the
 * active configuration, and exposes a Guid identifier for the factory itself.
 */
namespace ch.AlraBex.Lantaria.Client.Vision
{
    #region Usings

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using System;
    using System.Collections.Generic;

    #endregion Usings
    public interface IRelatedEntitiesContextMenuItemFactory
    {
        Guid Identifier { get; }

        IEnumerable<RelatedEntitiesContextMenuItem> GetRelatedEntitiesContextMenuItems(ILantariaEntity entity, LantariaConfiguration activeConfiguration);
    }
}
