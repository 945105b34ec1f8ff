/*
 * Models a processing block that pairs an X and a Y channel processing block with a collection of
 * shaft-relative data entities, and exposes the two channel blocks as a multi-point. The static
 * persistence definition maps the collection and both references to fixed ids, chains the base
 * block's definition and rebuilds instances through the Guid constructor. Every property goes
 * through the base GetValue/SetValue store under a string key, and SetValue reaches
 * HandleAfterNewValueSet, which raises SinglePointsChanged when X or Y is assigned. Both
 * constructors call Initialize, so a fresh block starts with an empty Entities collection.
 */
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
    public class GenericShaftRelativeProcessingBlock : GenericProcessingBlock, IMultiPoint
    {
        /// <summary>
        /// The collection entry gives add and remove delegates so loading can fill Entities item by
        /// item, the id factory is used to recreate the block on load, and chaining
        /// GenericProcessingBlock.PersistanceDefinition keeps the inherited properties persisted
        /// too.
        /// </summary>
        public static readonly PersistedElementDefinition<GenericShaftRelativeProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<GenericShaftRelativeProcessingBlock>("2e9036b0844a4ff98d1aade9a9627bd9",
            new IPropertyDefinition<GenericShaftRelativeProcessingBlock>[]
            {
                new CollectionDefinition<GenericShaftRelativeProcessingBlock, IGenericShaftRelativeDataEntity>("fd096f39f0b949fc8f180a15df777e3b", n => n.Entities, (n, v) => n.Entities.Add(v), (n, v) => n.Entities.Remove(v), true),
                new ObjectDefinition<GenericShaftRelativeProcessingBlock, GenericChannelProcessingBlock>("9cc7826b87ca4a1d8381ffbcc8f9de5c", n => n.XProcessingBlock, (n, v) => n.XProcessingBlock = v, false),
                new ObjectDefinition<GenericShaftRelativeProcessingBlock, GenericChannelProcessingBlock>("5a7fa3a6a7aa489aa2317503e8374c94", n => n.YProcessingBlock, (n, v) => n.YProcessingBlock = v, false)
            },
            id => new GenericShaftRelativeProcessingBlock(id),
            GenericProcessingBlock.PersistanceDefinition,
            null);

        #region Events
        /// <summary>
        /// Raised only after XProcessingBlock or YProcessingBlock is assigned, never for changes to
        /// Entities, so listeners can re-read SinglePoints.
        /// </summary>
        public event EventHandler SinglePointsChanged;
        #endregion Events

        #region ReadOnly Properties
        protected override ConfigurationNodeType NodeType
        {
            get { return GenericConfigurationNodeTypeProvider.GenericShaftRelativeProcessingBlock; }
        }
        public override IElementDefinition ElementDefinition
        {
            get { return GenericShaftRelativeProcessingBlock.PersistanceDefinition; }
        }
        #endregion ReadOnly Properties

        #region Properties
        public ItemCollection<IGenericShaftRelativeDataEntity> Entities
        {
            get { return GetValue<ItemCollection<IGenericShaftRelativeDataEntity>>("Entities"); }
            set { SetValue<ItemCollection<IGenericShaftRelativeDataEntity>>(value, "Entities"); }
        }
        /// <summary>
        /// The key strings passed here must stay equal to those tested in HandleAfterNewValueSet,
        /// or SinglePointsChanged stops firing.
        /// </summary>
        public GenericChannelProcessingBlock XProcessingBlock
        {
            get { return GetValue<GenericChannelProcessingBlock>("XProcessingBlock"); }
            set { SetValue<GenericChannelProcessingBlock>(value, "XProcessingBlock"); }
        }
        public GenericChannelProcessingBlock YProcessingBlock
        {
            get { return GetValue<GenericChannelProcessingBlock>("YProcessingBlock"); }
            set { SetValue<GenericChannelProcessingBlock>(value, "YProcessingBlock"); }
        }

        public override PointType PointType
        {
            get
            {
                return PointType.MultiPoint;
            }
        }

        /// <summary>
        /// A new list is built on each read, X before Y and skipping nulls, so it holds 0, 1 or 2
        /// points; with only Y set the result is just Y.
        /// </summary>
        IEnumerable<ISinglePoint> IMultiPoint.SinglePoints
        {
            get
            {
                List<ISinglePoint> list = new List<ISinglePoint>();

                if (XProcessingBlock != null)
                {
                    list.Add(XProcessingBlock);
                }

                if (YProcessingBlock != null)
                {
                    list.Add(YProcessingBlock);
                }

                return list;
            }
        }
        #endregion Properties

        #region Construction and Initialization
        public GenericShaftRelativeProcessingBlock()
        {
            Initialize();
        }

        public GenericShaftRelativeProcessingBlock(Guid id) : base(id)
        {
            Initialize();
        }

        #endregion Construction and Initialization

        #region Public Methods
        /// <summary>
        /// Adds only items of type TEntity and never overwrites a key the caller's dictionary
        /// already holds, so repeated calls merge into one map without duplicates; only this
        /// block's own Entities are searched, not those of X or Y.
        /// </summary>
        public override void GetEntities<TEntity>(Dictionary<Guid, TEntity> entities)
        {
            foreach (TEntity entity in Entities.OfType<TEntity>())
            {
                if (!entities.ContainsKey(entity.Id))
                {
                    entities.Add(entity.Id, entity);
                }
            }
        }

        /// <summary>
        /// Unlike SinglePoints, an unset X or Y is kept here as a null value under its name, and
        /// each call returns a new dictionary.
        /// </summary>
        public Dictionary<ContextualPointName, ISinglePoint> GetContextualNamesDictionary()
        {
            return new Dictionary<ContextualPointName, ISinglePoint>
            {
                { GenericConfigurationNodeTypeProvider.RelativeShaftXContextualPointName, XProcessingBlock },
                { GenericConfigurationNodeTypeProvider.RelativeShaftYContextualPointName, YProcessingBlock }
            };
        }
        #endregion Public Methods

        #region Protected Methods
        /// <summary>
        /// Base children come first, then each entity; the X and Y blocks are not added as children
        /// here.
        /// </summary>
        protected override void GetChildren(List<IConfigurationNode> children)
        {
            base.GetChildren(children);
            children.AddRange(Entities);
        }

        /// <summary>
        /// The base handler runs first, then the property is matched by the same key string that
        /// SetValue received.
        /// </summary>
        protected override void HandleAfterNewValueSet<T>(string propertyName, T previousValue, T newValue)
        {
            base.HandleAfterNewValueSet(propertyName, previousValue, newValue);
            if (propertyName == "XProcessingBlock" || propertyName == "YProcessingBlock")
            {
                SinglePointsChanged?.Invoke(this, EventArgs.Empty);
            }
        }
        #endregion Protected Methods

        #region Private Methods
        /// <summary>
        /// Assigned through the Entities setter, so it takes the same SetValue path as any other
        /// assignment.
        /// </summary>
        private void Initialize()
        {
            Entities = new ItemCollection<IGenericShaftRelativeDataEntity>();
        }

        #endregion Private Methods

        /// <summary>
        /// Explicit IPoint implementation that forwards to the base class's parameterless
        /// GetEntities&lt;T&gt;.
        /// </summary>
        Dictionary<Guid, T> IPoint.GetEntities<T>()
        {
            return base.GetEntities<T>();
        }
    }
}
