using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Configuration.Xmc
{
    public class XmcTemperatureProcessingBlock : XmcDeviceProcessingBlock
    {
        #region Private constants
        private const int TEMPERATURES_COUNT = 13;
        #endregion

        #region Static private fields
        private static readonly Guid[] _entityResourceIds = new Guid[TEMPERATURES_COUNT]
        {
            XmcConfigurationNodeTypeProvider.TemperaturePpcCoreCurrent,
            XmcConfigurationNodeTypeProvider.TemperatureFpgaCoreExternalCurrent,
            XmcConfigurationNodeTypeProvider.TemperatureFpgaCoreInternalCurrent,
            XmcConfigurationNodeTypeProvider.TemperatureFpgaCoreMin,
            XmcConfigurationNodeTypeProvider.TemperatureFpgaCoreMax,
            XmcConfigurationNodeTypeProvider.TemperatureChannels0108CoreCurrent,
            XmcConfigurationNodeTypeProvider.TemperatureChannels0916CoreCurrent,
            XmcConfigurationNodeTypeProvider.TemperaturePpcTopBoardCurrent,
            XmcConfigurationNodeTypeProvider.TemperatureFpgaTopBoardCurrent,
            XmcConfigurationNodeTypeProvider.TemperatureEthPhyTopBoardCurrent,
            XmcConfigurationNodeTypeProvider.TemperatureSramTopBoardCurrent,
            XmcConfigurationNodeTypeProvider.TemperaturePpcBottomBoardCurrent,
            XmcConfigurationNodeTypeProvider.TemperatureFpgaBottomBoardCurrent
        };

        private static readonly Dictionary<Guid, float> _maxFullScaleValues = new Dictionary<Guid, float>
        {
            { XmcConfigurationNodeTypeProvider.TemperaturePpcCoreCurrent, 130f},
            { XmcConfigurationNodeTypeProvider.TemperatureFpgaCoreExternalCurrent, 130f},
            { XmcConfigurationNodeTypeProvider.TemperatureFpgaCoreInternalCurrent, 130f},
            { XmcConfigurationNodeTypeProvider.TemperatureFpgaCoreMin, 130f},
            { XmcConfigurationNodeTypeProvider.TemperatureFpgaCoreMax, 130f},
            { XmcConfigurationNodeTypeProvider.TemperatureChannels0108CoreCurrent, 130f},
            { XmcConfigurationNodeTypeProvider.TemperatureChannels0916CoreCurrent, 130f},
            { XmcConfigurationNodeTypeProvider.TemperaturePpcTopBoardCurrent, 100f},
            { XmcConfigurationNodeTypeProvider.TemperatureFpgaTopBoardCurrent, 100f},
            { XmcConfigurationNodeTypeProvider.TemperatureEthPhyTopBoardCurrent, 100f},
            { XmcConfigurationNodeTypeProvider.TemperatureSramTopBoardCurrent, 100f},
            { XmcConfigurationNodeTypeProvider.TemperaturePpcBottomBoardCurrent, 100f},
            { XmcConfigurationNodeTypeProvider.TemperatureFpgaBottomBoardCurrent, 100f}
        };
        #endregion

        #region Private fields
        private XmcDeviceScalarDataEntity[] _entities;
        #endregion

        #region Static public fields
        public static readonly PersistedElementDefinition<XmcTemperatureProcessingBlock> PersistanceDefinition =
            new PersistedElementDefinition<XmcTemperatureProcessingBlock>("XmcTemperatureProcessingBlock",
            new IPropertyDefinition<XmcTemperatureProcessingBlock>[]
            {
                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("PpcCoreCurrent", n => n.PpcCoreCurrent, (n, v) => n.PpcCoreCurrent = v, true),

                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("FpgaCoreExternalCurrent", n => n.FpgaCoreExternalCurrent, (n, v) => n.FpgaCoreExternalCurrent = v, true),
                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("FpgaCoreInternalCurrent", n => n.FpgaCoreInternalCurrent, (n, v) => n.FpgaCoreInternalCurrent = v, true),
                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("FpgaCoreMin", n => n.FpgaCoreMin, (n, v) => n.FpgaCoreMin = v, true),
                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("FpgaCoreMax", n => n.FpgaCoreMax, (n, v) => n.FpgaCoreMax = v, true),

                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("Channels0108CoreCurrent", n => n.Channels0108CoreCurrent, (n, v) => n.Channels0108CoreCurrent = v, true),
                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("Channels0916CoreCurrent", n => n.Channels0916CoreCurrent, (n, v) => n.Channels0916CoreCurrent = v, true),

                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("PpcTopBoardCurrent", n => n.PpcTopBoardCurrent, (n, v) => n.PpcTopBoardCurrent = v, true),
                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("FpgaTopBoardCurrent", n => n.FpgaTopBoardCurrent, (n, v) => n.FpgaTopBoardCurrent = v, true),
                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("EthPhyTopBoardCurrent", n => n.EthPhyTopBoardCurrent, (n, v) => n.EthPhyTopBoardCurrent = v, true),
                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("SramTopBoardCurrent", n => n.SramTopBoardCurrent, (n, v) => n.SramTopBoardCurrent = v, true),

                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("PpcBottomBoardCurrent", n => n.PpcBottomBoardCurrent, (n, v) => n.PpcBottomBoardCurrent = v, true),
                new ObjectDefinition<XmcTemperatureProcessingBlock, XmcDeviceScalarDataEntity>("FpgaBottomBoardCurrent", n => n.FpgaBottomBoardCurrent, (n, v) => n.FpgaBottomBoardCurrent = v, true)
            },
            id => new XmcTemperatureProcessingBlock(id),
            XmcDeviceProcessingBlock.PersistanceDefinition);
        #endregion

        #region Overriden properties
        protected override Guid ResourceId
        {
            get { return XmcConfigurationNodeTypeProvider.TemperatureProcessingBlock; }
        }

        protected override XmcDeviceScalarDataEntity[] Entities
        {
            get { return _entities; }
        }

        protected override Guid[] EntityResourceIds
        {
            get { return _entityResourceIds; }
        }


        protected override string HardwareUserId
        {
            get
            {
#if CCOI_ENABLED
                return "TEMP_BLOCK";
#elif XMVM_ENABLED
                return "TEMP_BLOCK";
#elif XMSG_ENABLED
                return "XMSG_TEMP_BLOCK";
#else
                return "TEMP_BLOCK";
#endif
            }
        }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }
        #endregion

        #region Public properties
        public XmcDeviceScalarDataEntity PpcCoreCurrent
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[0] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity FpgaCoreExternalCurrent
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[1] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity FpgaCoreInternalCurrent
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[2] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity FpgaCoreMin
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[3] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity FpgaCoreMax
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[4] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity Channels0108CoreCurrent
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[5] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity Channels0916CoreCurrent
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[6] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity PpcTopBoardCurrent
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[7] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity FpgaTopBoardCurrent
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[8] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity EthPhyTopBoardCurrent
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[9] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity SramTopBoardCurrent
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[10] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity PpcBottomBoardCurrent
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[11] = value;
                }
            }
        }

        public XmcDeviceScalarDataEntity FpgaBottomBoardCurrent
        {
            get { return GetValue<XmcDeviceScalarDataEntity>(); }
            private set
            {
                if (SetValue(value))
                {
                    _entities[12] = value;
                }
            }
        }
        #endregion

        #region Construction and Cloning
        public XmcTemperatureProcessingBlock()
        {
            InitializeEntitiesArray();

            PpcCoreCurrent = new XmcDeviceScalarDataEntity();
            FpgaCoreExternalCurrent = new XmcDeviceScalarDataEntity();
            FpgaCoreInternalCurrent = new XmcDeviceScalarDataEntity();
            FpgaCoreMin = new XmcDeviceScalarDataEntity();
            FpgaCoreMax = new XmcDeviceScalarDataEntity();
            Channels0108CoreCurrent = new XmcDeviceScalarDataEntity();
            Channels0916CoreCurrent = new XmcDeviceScalarDataEntity();
            PpcTopBoardCurrent = new XmcDeviceScalarDataEntity();
            FpgaTopBoardCurrent = new XmcDeviceScalarDataEntity();
            EthPhyTopBoardCurrent = new XmcDeviceScalarDataEntity();
            SramTopBoardCurrent = new XmcDeviceScalarDataEntity();
            PpcBottomBoardCurrent = new XmcDeviceScalarDataEntity();
            FpgaBottomBoardCurrent = new XmcDeviceScalarDataEntity();
        }

        private XmcTemperatureProcessingBlock(Guid id)
            : base(id)
        {
            InitializeEntitiesArray();
        }

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            XmcTemperatureProcessingBlock source = sourceNode as XmcTemperatureProcessingBlock;
            if (source != null)
            {
                PpcCoreCurrent = cloneManager.GetClone(source.PpcCoreCurrent);
                FpgaCoreExternalCurrent = cloneManager.GetClone(source.FpgaCoreExternalCurrent);
                FpgaCoreInternalCurrent = cloneManager.GetClone(source.FpgaCoreInternalCurrent);
                FpgaCoreMin = cloneManager.GetClone(source.FpgaCoreMin);
                FpgaCoreMax = cloneManager.GetClone(source.FpgaCoreMax);
                Channels0108CoreCurrent = cloneManager.GetClone(source.Channels0108CoreCurrent);
                Channels0916CoreCurrent = cloneManager.GetClone(source.Channels0916CoreCurrent);

                PpcTopBoardCurrent = cloneManager.GetClone(source.PpcTopBoardCurrent);
                FpgaTopBoardCurrent = cloneManager.GetClone(source.FpgaTopBoardCurrent);
                EthPhyTopBoardCurrent = cloneManager.GetClone(source.EthPhyTopBoardCurrent);
                SramTopBoardCurrent = cloneManager.GetClone(source.SramTopBoardCurrent);

                PpcBottomBoardCurrent = cloneManager.GetClone(source.PpcBottomBoardCurrent);
                FpgaBottomBoardCurrent = cloneManager.GetClone(source.FpgaBottomBoardCurrent);
            }
        }
        #endregion

        #region Overriden functions
        internal override PhysicalQuantity GetDataEntityPhysicalQuantity(XmcDeviceScalarDataEntity entity)
        {
            return SystemUnitsProvider.PhysicalQuantities.Temperature;
        }

        internal override PhysicalValue GetMaxFullDisplayValue(XmcDeviceScalarDataEntity dataEntity)
        {
            return new PhysicalValue(_maxFullScaleValues[GetDataEntityResourceId(dataEntity)],
                                     SystemUnitsProvider.Units.Celsius,
                                     true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Temperature.DefaultUnit);
        }

        internal override PhysicalValue GetMinFullDisplayValue(XmcDeviceScalarDataEntity dataEntity)
        {
            return new PhysicalValue(0f,
                                     SystemUnitsProvider.Units.Celsius,
                                     true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Temperature.DefaultUnit);
        }
        #endregion

        #region Private functions
        private void InitializeEntitiesArray()
        {
            _entities = new XmcDeviceScalarDataEntity[TEMPERATURES_COUNT];
        }
        #endregion
    }
}
