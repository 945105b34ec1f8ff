/*
 * Keeps one shared list of entity filters and answers whether a scalar data entity is a speed
 * entity by asking the filter that supports it.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Monitoring;

namespace ch.AlraBex.Lantaria.Configuration.Utils.EntityFilter
{
    public class EntityFilterManager
    {
        public static EntityFilterManager Instance { get; } = new EntityFilterManager();

        private readonly List<IEntityFilter> _entityFilters = new List<IEntityFilter>();

        private EntityFilterManager()
        {
        }

        public void Register(IEntityFilter entityFilter)
        {
            _entityFilters.Add(entityFilter);
        }

        public bool IsSpeedEntity(IScalarDataEntity scalarDataEntity)
        {
            // SingleOrDefault throws if two registered filters both support the entity; if none
            // does, the result is false.
            var scalarDataEntityFilter = _entityFilters.SingleOrDefault(e => e.IsSupported(scalarDataEntity));
            return scalarDataEntityFilter != null && scalarDataEntityFilter.IsSpeedEntity(scalarDataEntity);
        }
    }
}
