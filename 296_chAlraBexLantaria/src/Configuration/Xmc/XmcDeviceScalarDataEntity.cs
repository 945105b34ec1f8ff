/*
 * Describes a device-level scalar data entity whose values are mostly looked up on its parent
 * processing block and its card rather than stored on the entity. The name and description come
 * from system resource strings keyed by the block's resource id for this entity. The name is
 * cached after the first lookup, but the description is looked up on every read. Assignments to
 * Name, Description and IsDisabled are ignored. Both constructors call Initialize, so the single
 * scalar component exists whether the entity is created new or restored through the persistence
 * factory.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public class XmcDeviceScalarDataEntity : XmcStaticDataEntity, IXmcScalarDataEntity
    {
        private XmcDeviceScalarComponent _scalar;
        private string _name;

        /// <summary>
        /// The empty property array means only the properties of the base definition are persisted.
        /// The factory goes through the private Guid constructor, so a restored entity keeps its
        /// stored id.
        /// </summary>
        public static readonly PersistedElementDefinition<XmcDeviceScalarDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<XmcDeviceScalarDataEntity>(
                "XmcDeviceScalarDataEntity",
                new IPropertyDefinition<XmcDeviceScalarDataEntity>[0],
                id => new XmcDeviceScalarDataEntity(id),
                XmcStaticDataEntity.PersistanceDefinition);

        protected override ConfigurationNodeType NodeType
        {
            get { return XmcConfigurationNodeTypeProvider.XmcScalarDataEntity; }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        public override IEnumerable<IScalarComponent> ScalarComponents
        {
            get
            {
                // Each read returns a new one-element array that wraps the component created in
                // Initialize.
                var scalars = new IScalarComponent[] {
                   _scalar
                };

                return scalars;
            }
        }

        [DependsOnProperty("Parent")]
        public XmcDeviceProcessingBlock ProcessingBlock
        {
            // The processing block is the node's "Parent" value, cast to the device processing
            // block type.
            get { return GetValue<XmcDeviceProcessingBlock>("Parent"); }
        }

        public override string Name
        {
            get
            {
                // The resource lookup runs only while the cache is null, so a null result is
                // looked up again on the next read. A name that is already cached is not refreshed
                // if the block's resource id changes later.
                if (_name == null)
                {
                    _name = GetSystemNodeResourceString(ProcessingBlock.GetDataEntityResourceId(this), "Name");
                }
                return _name;
            }
            // Assigned values are discarded, so the name always comes from the resources.
            set { }
        }

        public override string Description
        {
            get
            {
                // Unlike Name, this value is not cached and is read from the resources each time.
                return GetSystemNodeResourceString(ProcessingBlock.GetDataEntityResourceId(this), "Description");
            }
            set { }
        }

        public override DataType DataType
        {
            get { return DataType.Scalar; }
        }

        public override PhysicalQuantity PhysicalQuantity
        {
            get { return ProcessingBlock.GetDataEntityPhysicalQuantity(this); }
        }

        public override Rectifier MeasuredDataRectifier
        {
            get { return null; }
        }

        public override DataDomain DataDomain
        {
            get { return DataDomain.Time; }
        }

        public override DeviceType DeviceType
        {
            get 
            {
                return ProcessingBlock.DoIfNotNull(pb => pb.Card.DoIfNotNull(c => c.DeviceType));
            }
        }

        public override string AutoUserId
        {
            get
            {
                // remark: device item do not have auto-calculated user-id
                return "AI";
            }
        }

        public override TimeSpan UpdateRate
        {
            // ProcessingBlock and its Card are dereferenced directly, so both must be set before
            // this property is read.
            get { return ProcessingBlock.Card.StandardUpdateRate; }
        }

        public override bool IsDisabled
        {
            get { return false; }
            set { }
        }

        public XmcDeviceScalarDataEntity()
        {
            Initialize();
        }

        private XmcDeviceScalarDataEntity(Guid id)
            : base(id)
        {
            Initialize();
        }

        public override bool IsSynchronizedWith(IDataEntity other)
        {
            // When the other entity is a server-side entity, the check is handed to it with this
            // entity as the argument, so that side decides the match.
            if (other != null && other.DeviceType?.Equals(DeviceType.Server) == true)
            {
                return other.IsSynchronizedWith(this);
            }

            var otherScalarDataEntity = other as XmcDeviceScalarDataEntity;
            // Any other entity matches only if it is also a device scalar entity under the same
            // processing block.
            return otherScalarDataEntity != null && otherScalarDataEntity.ProcessingBlock == ProcessingBlock;
        }

        protected override T GetProcessingBlock<T>()
        {
            return ProcessingBlock as T;
        }

        protected override void GetParents(List<IConfigurationNode> parents)
        {
            base.GetParents(parents);
            parents.Add(ProcessingBlock);
        }

        public override IConfigurationNode GetParent(ConfigurationView view)
        {
            // Only the hardware view places this entity directly under its processing block; every
            // other view uses the parent from the base hierarchy.
            if (!view.Equals(ConfigurationView.Hardware))
            {
                return base.GetParent(view);
            }

            return ProcessingBlock;
        }

        protected override PhysicalValue GetMaxFullDisplayValue()
        {
            // The block supplies the display range for this entity. The result is null when there
            // is no block.
            return ProcessingBlock?.GetMaxFullDisplayValue(this);
        }

        protected override PhysicalValue GetMinFullDisplayValue()
        {
            return ProcessingBlock?.GetMinFullDisplayValue(this);
        }
        
        protected override IScalarDataEntity GetSpeedReference()
        {
            return null;
        }

        /// <summary>
        /// Both constructors call this method, so the scalar component is created for new entities
        /// and for persisted ones alike.
        /// </summary>
        private void Initialize()
        {
            _scalar = new XmcDeviceScalarComponent(this);
        }
    }
}
