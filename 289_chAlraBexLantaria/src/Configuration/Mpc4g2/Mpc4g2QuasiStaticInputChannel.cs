using System;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Sensors;
using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using Vm600Localization = ch.AlraBex.Lantaria.Localization.Packages.Vm600;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
    /// <summary>
    /// Provides the configuration of an analogue voltage input of a MPC4 card.
    /// </summary>
    [LocalizedDisplayName(typeof(Vm600Localization.Mpc4g2), "Mpc4g2QuasiStaticInputChannel_ClassName")]
    public class Mpc4g2QuasiStaticInputChannel : Mpc4g2AuxiliaryInputChannel, IMpc4g2QuasiStaticInputChannel
    {
        /// <summary>
        /// Defines the persistable data of this configuration element.
        /// </summary>
        public static readonly PersistedElementDefinition<Mpc4g2QuasiStaticInputChannel> PersistanceDefinition =
            new PersistedElementDefinition<Mpc4g2QuasiStaticInputChannel>(
                nameof(Mpc4g2QuasiStaticInputChannel),
                Array.Empty<IPropertyDefinition<Mpc4g2QuasiStaticInputChannel>>(),
                id => new Mpc4g2QuasiStaticInputChannel(id),
                Mpc4g2AuxiliaryInputChannel.PersistanceDefinition);

        /// <inheritdoc/>
        protected override ConfigurationNodeType NodeType => Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2DcInputChannel;

        /// <inheritdoc/>
        public override IElementDefinition ElementDefinition => PersistanceDefinition;

        /// <inheritdoc/>
        public override Mpc4g2DeviceScalarDataEntity DcInputDataEntity
        {
            // Only the two auxiliary inputs map to a data entity of the voltage and temperature
            // block; any other input ID, or no device, gives null.
            get => InputId switch
            {
                Mpc4g2InputId.AuxInput1 => Device?.VoltagesTemperaturesProcessingBlock.DcAux1,
                Mpc4g2InputId.AuxInput2 => Device?.VoltagesTemperaturesProcessingBlock.DcAux2,
                _ => null,
            };
        }

        /// <summary>
        /// Initializes a new instance of the Mpc4g2QuasiStaticInputChannel class.
        /// </summary>
        /// <param name="id">The ID of the new instance.</param>
        internal Mpc4g2QuasiStaticInputChannel(Guid id)
            : base(id)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Mpc4g2QuasiStaticInputChannel class.
        /// </summary>
        /// <param name="sensorChain">The sensor chain.</param>
        public Mpc4g2QuasiStaticInputChannel(ISensorChain sensorChain)
            : base(sensorChain)
        {
        }
    }
}
