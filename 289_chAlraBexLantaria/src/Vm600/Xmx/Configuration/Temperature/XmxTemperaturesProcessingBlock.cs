/*
 * Models the device temperature processing block: thirteen scalar temperature readings, each held
 * as a data entity keyed by its resource id in the inherited DataEntities store. The default
 * constructor seeds that store from the id array. The id constructor used by persistence leaves it
 * to the property setters, which the persisted definition calls and which forward to
 * SetDataEntity. Every reading is reported as a temperature. Its display range runs from 0 °C up
 * to a per-entity maximum taken from the full-scale map, both converted to the temperature
 * quantity's default unit.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.Temperature
{
    /// <summary>
    /// Keeps no instance fields of its own; each reading property reads and writes the inherited
    /// DataEntities store under a fixed resource id.
    /// </summary>
    public class XmxTemperaturesProcessingBlock : XmxDeviceProcessingBlock
    {

        /// <summary>
        /// Ids handed to InitializeDataEntities by the default constructor. Any id listed here also
        /// needs an entry in _maxFullScaleValues, because GetMaxFullDisplayValue indexes that map
        /// directly and throws KeyNotFoundException on a missing id.
        /// </summary>
        private static readonly Guid[] _entityResourceIds = new Guid[]
        {
            XmxConfigurationNodeTypeProvider.TemperaturePpcCoreCurrent,
            XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreExternalCurrent,
            XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreInternalCurrent,
            XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreMin,
            XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreMax,
            XmxConfigurationNodeTypeProvider.TemperatureChannels0108CoreCurrent,
            XmxConfigurationNodeTypeProvider.TemperatureChannels0916CoreCurrent,
            XmxConfigurationNodeTypeProvider.TemperaturePpcTopBoardCurrent,
            XmxConfigurationNodeTypeProvider.TemperatureFpgaTopBoardCurrent,
            XmxConfigurationNodeTypeProvider.TemperatureEthPhyTopBoardCurrent,
            XmxConfigurationNodeTypeProvider.TemperatureSramTopBoardCurrent,
            XmxConfigurationNodeTypeProvider.TemperaturePpcBottomBoardCurrent,
            XmxConfigurationNodeTypeProvider.TemperatureFpgaBottomBoardCurrent,
        };

        /// <summary>
        /// Upper display limit in degrees Celsius per reading: the seven core readings allow 130
        /// and the six top- and bottom-board readings allow 100. A duplicated id makes the
        /// initializer throw ArgumentException during type initialization.
        /// </summary>
        private static readonly Dictionary<Guid, float> _maxFullScaleValues = new Dictionary<Guid, float>()
        {
            { XmxConfigurationNodeTypeProvider.TemperaturePpcCoreCurrent, 130f },
            { XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreExternalCurrent, 130f },
            { XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreInternalCurrent, 130f },
            { XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreMin, 130f },
            { XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreMax, 130f },
            { XmxConfigurationNodeTypeProvider.TemperatureChannels0108CoreCurrent, 130f },
            { XmxConfigurationNodeTypeProvider.TemperatureChannels0916CoreCurrent, 130f },
            { XmxConfigurationNodeTypeProvider.TemperaturePpcTopBoardCurrent, 100f },
            { XmxConfigurationNodeTypeProvider.TemperatureFpgaTopBoardCurrent, 100f },
            { XmxConfigurationNodeTypeProvider.TemperatureEthPhyTopBoardCurrent, 100f },
            { XmxConfigurationNodeTypeProvider.TemperatureSramTopBoardCurrent, 100f },
            { XmxConfigurationNodeTypeProvider.TemperaturePpcBottomBoardCurrent, 100f },
            { XmxConfigurationNodeTypeProvider.TemperatureFpgaBottomBoardCurrent, 100f },
        };
        
        /// <summary>
        /// Each entry saves and restores one reading under its own name through the matching getter
        /// and private setter, and the trailing base definition adds what the device block
        /// persists. Loading goes through the id factory, so a loaded block receives its entities
        /// only through these setters.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxTemperaturesProcessingBlock> PersistanceDefinition = new PersistedElementDefinition<XmxTemperaturesProcessingBlock>(
            "TemperatureProcessingBlock",
            new IPropertyDefinition<XmxTemperaturesProcessingBlock>[]
            {
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("PpcCoreCurrent", n => n.PpcCoreCurrent, (n, v) => n.PpcCoreCurrent = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("FpgaCoreExternalCurrent", n => n.FpgaCoreExternalCurrent, (n, v) => n.FpgaCoreExternalCurrent = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("FpgaCoreInternalCurrent", n => n.FpgaCoreInternalCurrent, (n, v) => n.FpgaCoreInternalCurrent = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("FpgaCoreMin", n => n.FpgaCoreMin, (n, v) => n.FpgaCoreMin = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("FpgaCoreMax", n => n.FpgaCoreMax, (n, v) => n.FpgaCoreMax = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("Channels0108CoreCurrent", n => n.Channels0108CoreCurrent, (n, v) => n.Channels0108CoreCurrent = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("Channels0916CoreCurrent", n => n.Channels0916CoreCurrent, (n, v) => n.Channels0916CoreCurrent = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("PpcTopBoardCurrent", n => n.PpcTopBoardCurrent, (n, v) => n.PpcTopBoardCurrent = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("FpgaTopBoardCurrent", n => n.FpgaTopBoardCurrent, (n, v) => n.FpgaTopBoardCurrent = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("EthPhyTopBoardCurrent", n => n.EthPhyTopBoardCurrent, (n, v) => n.EthPhyTopBoardCurrent = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("SramTopBoardCurrent", n => n.SramTopBoardCurrent, (n, v) => n.SramTopBoardCurrent = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("PpcBottomBoardCurrent", n => n.PpcBottomBoardCurrent, (n, v) => n.PpcBottomBoardCurrent = v, true),
                new ObjectDefinition<XmxTemperaturesProcessingBlock, XmxDeviceScalarDataEntity>("FpgaBottomBoardCurrent", n => n.FpgaBottomBoardCurrent, (n, v) => n.FpgaBottomBoardCurrent = v, true),
            },
            id => new XmxTemperaturesProcessingBlock(id),
            XmxDeviceProcessingBlock.PersistanceDefinition);


        /// <summary>
        /// Resource id of the block itself, distinct from the thirteen per-reading ids.
        /// </summary>
        protected override Guid ResourceId => XmxConfigurationNodeTypeProvider.TemperaturesProcessingBlock;

        public override ConfigurationNodeType Type => XmxConfigurationNodeTypeProvider.XmxTemperatureProcessingBlock;

        protected override string HardwareUserId => "XpertMmsTemperatureProcessingBlock";

        /// <summary>
        /// Offers no sensor position choice; the speed block, by contrast, allows only Radial.
        /// </summary>
        public override SensorPositionOption PossibleSensorPositionOptions => SensorPositionOption.None;


        public override IElementDefinition ElementDefinition
        {
            get
            {
                return PersistanceDefinition;
            }
        }

        /// <summary>
        /// Returns the entity stored under its resource id, or null when the store has no such
        /// entry. The private setter is called only by the persisted definition's lambda.
        /// </summary>
        public XmxDeviceScalarDataEntity PpcCoreCurrent
        {
            get
            {
                // TryGetValue avoids KeyNotFoundException for an absent id; a null return is the
                // only sign that the entry is missing.
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperaturePpcCoreCurrent, out var entity))
                {
                    return null;
                }
                return entity;
            }
            // The id here must match the getter's lookup; otherwise the value would be stored
            // under one key and read back from another.
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperaturePpcCoreCurrent, value);
        }

        /// <summary>
        /// Same lookup-or-null pattern for the FPGA core external reading, which has a full scale
        /// of 130 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity FpgaCoreExternalCurrent
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreExternalCurrent, out var entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreExternalCurrent, value);
        }

        /// <summary>
        /// Same pattern for the FPGA core internal reading, full scale 130 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity FpgaCoreInternalCurrent
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreInternalCurrent, out var entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreInternalCurrent, value);
        }

        /// <summary>
        /// Same pattern for the FPGA core minimum reading, full scale 130 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity FpgaCoreMin
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreMin, out var entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreMin, value);
        }

        /// <summary>
        /// Same pattern for the FPGA core maximum reading, full scale 130 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity FpgaCoreMax
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreMax, out var entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperatureFpgaCoreMax, value);
        }

        /// <summary>
        /// Same pattern with an explicitly typed out variable, full scale 130 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity Channels0108CoreCurrent
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperatureChannels0108CoreCurrent, out XmxDeviceScalarDataEntity entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperatureChannels0108CoreCurrent, value);
        }

        /// <summary>
        /// Same pattern with an explicitly typed out variable, full scale 130 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity Channels0916CoreCurrent
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperatureChannels0916CoreCurrent, out XmxDeviceScalarDataEntity entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperatureChannels0916CoreCurrent, value);
        }

        /// <summary>
        /// Same pattern for the PPC top-board reading; board readings have a full scale of 100 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity PpcTopBoardCurrent
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperaturePpcTopBoardCurrent, out var entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperaturePpcTopBoardCurrent, value);
        }

        /// <summary>
        /// Same pattern for the FPGA top-board reading, full scale 100 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity FpgaTopBoardCurrent
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperatureFpgaTopBoardCurrent, out var entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperatureFpgaTopBoardCurrent, value);
        }

        /// <summary>
        /// Same pattern for the EthPhy top-board reading, full scale 100 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity EthPhyTopBoardCurrent
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperatureEthPhyTopBoardCurrent, out var entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperatureEthPhyTopBoardCurrent, value);
        }

        /// <summary>
        /// Same pattern for the SRAM top-board reading, full scale 100 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity SramTopBoardCurrent
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperatureSramTopBoardCurrent, out var entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperatureSramTopBoardCurrent, value);
        }

        /// <summary>
        /// Same pattern for the PPC bottom-board reading, full scale 100 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity PpcBottomBoardCurrent
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperaturePpcBottomBoardCurrent, out var entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperaturePpcBottomBoardCurrent, value);
        }

        /// <summary>
        /// Same pattern for the FPGA bottom-board reading, full scale 100 °C.
        /// </summary>
        public XmxDeviceScalarDataEntity FpgaBottomBoardCurrent
        {
            get
            {
                if (!DataEntities.TryGetValue(XmxConfigurationNodeTypeProvider.TemperatureFpgaBottomBoardCurrent, out var entity))
                {
                    return null;
                }
                return entity;
            }
            private set => SetDataEntity(XmxConfigurationNodeTypeProvider.TemperatureFpgaBottomBoardCurrent, value);
        }

        public XmxTemperaturesProcessingBlock()
        {
            // Seeds the store from _entityResourceIds; the id constructor skips this step and
            // relies on the persisted definition to supply the entities.
            InitializeDataEntities(_entityResourceIds);
        }

        /// <summary>
        /// Private, but reachable by the factory lambda inside this class; it leaves the store for
        /// the property setters to fill during loading.
        /// </summary>
        private XmxTemperaturesProcessingBlock(System.Guid id) : base(id)
        {
        }

        /// <summary>
        /// Only the scalar dimension is handled. dataEntity must be an XmxDeviceScalarDataEntity,
        /// or the cast throws InvalidCastException; a null entity passes the cast unchanged.
        /// </summary>
        public override PhysicalQuantity GetDefaultPhysicalQuantity(ScalarComponentDimension dimension, IXmxStaticDataEntity dataEntity)
        {
            if (dimension == ScalarComponentDimension.Scalar)
            {
                return GetDataEntityPhysicalQuantity((XmxDeviceScalarDataEntity)dataEntity);
            }
            else
            {
                // Any dimension other than Scalar is rejected instead of being mapped to a default
                // quantity.
                throw new NotSupportedException();
            }
        }

        internal override PhysicalQuantity GetDataEntityPhysicalQuantity(XmxDeviceScalarDataEntity entity)
        {
            // Ignores the entity, so all thirteen readings share the temperature quantity.
            return SystemUnitsProvider.PhysicalQuantities.Temperature;
        }

        internal override PhysicalValue GetMaxFullDisplayValue(XmxDeviceScalarDataEntity dataEntity)
        {
            // Uses the indexer rather than TryGetValue, so an entity whose resource id is missing
            // from the map throws KeyNotFoundException.
            var maxFullScale = _maxFullScaleValues[GetDataEntityResourceId(dataEntity)];

            // Example: FpgaCoreMax maps to 130, so the result is 130 °C converted to the
            // temperature quantity's default unit, and the number stays 130 if that unit is
            // Celsius. PpcTopBoardCurrent gives 100 °C the same way.
            return new PhysicalValue(maxFullScale, SystemUnitsProvider.Units.Celsius, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Temperature.DefaultUnit);
        }

        internal override PhysicalValue GetMinFullDisplayValue(XmxDeviceScalarDataEntity dataEntity)
        {
            // The lower limit is 0 °C for every reading and is converted like the maximum, so both
            // ends of the display range are in the same unit.
            return new PhysicalValue(0, SystemUnitsProvider.Units.Celsius, true).ConvertTo(SystemUnitsProvider.PhysicalQuantities.Temperature.DefaultUnit);
        }
    }
}
