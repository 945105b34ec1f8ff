/*
 * Gives extraction parents a linked-entity lookup. For DataEntityLink.None it collects every
 * parent entity of type T into the list; any other link throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    public static class DmsXtranExtractionParentExtension
    {
        #region Entities

        public static void GetLinkedDataEntities<T>(this IDmsXtranExtractionParent parent, DataEntityLink link, List<T> entities) where T : class, IDataEntity
        {
            if (link == DataEntityLink.None)
            {
                // The dictionary drops duplicate ids before the values are appended.
                var dict = new Dictionary<Guid, T>();
                parent.GetEntities<T>(dict);
                entities.AddRange(dict.Values);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        #endregion
    }
}
