/*
 * Generic base node for DmsXtran entities that adds overridable hooks, each doing nothing by
 * default, plus a private list collecting registered relations.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes.DmsNodes
{
    /// <summary>
    ///   Base graph node for DmsXtran related data entities
    /// </summary>
    internal abstract class DmsXtranDataEntityNode<D> : DataEntityGraphNode<D> where D : DmsXtranDataEntity
    {
        protected DmsXtranDataEntityNode(D entity) : base(entity)
        {
        }

        /// <summary>
        /// Defaults to an empty sequence; subclasses override it to name their provider properties.
        /// </summary>
        public virtual IEnumerable<string> PropertyValueProviderProperties
        {
            get { return Enumerable.Empty<string>(); }
        }

        private readonly List<TreeRelation> _relations = new List<TreeRelation>();

        protected virtual void RegisterRelations()
        {
        }

        protected void RegisterRelation(TreeRelation relation)
        {
            // Appends without checking for duplicates, so registering the same relation twice
            // stores it twice.
            _relations.Add(relation);
        }

        public virtual void FillTooltipConfig(ConfigTooltipMap map)
        {
        }
    }
}
