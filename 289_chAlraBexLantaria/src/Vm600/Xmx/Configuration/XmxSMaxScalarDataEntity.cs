/*
 * Concrete scalar form of the S-max static data entity. It reports one amplitude scalar component,
 * the scalar data type and one device output, and it measures with the time-domain true-peak
 * rectifier. Its persistence definition chains onto the static base definition, so inherited
 * fields such as Averages are stored with it.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.ValidationFramework.Rules;
using ch.AlraBex.Lantaria.Localization.Packages;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    [LocalizedDisplayName(typeof(Localization.Packages.Vm600.DataEntities), "SMaxScalarDataEntity_Name")]
    public class XmxSMaxScalarDataEntity
        : XmxSMaxStaticDataEntity, IXmxScalarDataEntity
    {
        protected override ConfigurationNodeType NodeType => XmxConfigurationNodeTypeProvider.XmxSMaxScalarDataEntity;
        
        public override IEnumerable<XmxScalarComponent> ScalarComponents => new[] { AmplitudeScalarComponent };

        public override DataType DataType => DataType.Scalar;
        

        /// <summary>
        /// The factory passes the stored id to the Guid constructor, so a loaded entity keeps its
        /// persisted identity instead of getting fresh defaults.
        /// </summary>
        public static readonly PersistedElementDefinition<XmxSMaxScalarDataEntity> PersistanceDefinition =
            new PersistedElementDefinition<XmxSMaxScalarDataEntity>(nameof(XmxSMaxScalarDataEntity),
                id => new XmxSMaxScalarDataEntity(id), XmxSMaxStaticDataEntity.PersistanceDefinition);

        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        public override Rectifier MeasuredDataRectifier => SystemRectifierProvider.TimeDomain.TruePeak.Peak;

        public override int DeviceOutputCount => 1;


        public XmxSMaxScalarDataEntity()
        {
        }

        public XmxSMaxScalarDataEntity(Guid id) : base(id)
        {
        }
    }
}
