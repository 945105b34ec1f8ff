/*
 * Defines an abstract auxiliary input channel that adds a sensor power supply setting to the base
 * input channel. A static constructor builds a persisted element definition with one object
 * property for that setting and passes the base channel's definition along with it. The
 * parameterless constructor attaches three status state entities, while the Guid constructor only
 * hands the id to the base. CopyFrom copies the base state first and then the power supply
 * setting.
 */
namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    using System;

    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.CloneManager;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
    using ch.AlraBex.Lantaria.ObjectDefinition.PropertyDefinition;
    using ch.AlraBex.Lantaria.Persistance;
    using ch.AlraBex.Lantaria.Persistance.Definitions;
    using ch.AlraBex.Lantaria.States;

    public abstract class DmsXtranAuxiliaryInputChannel : DmsXtranInputChannel
    {
        #region Fields

        /// <summary>
        /// Hides the base class's definition with new; ElementDefinition returns this one, so
        /// persistence sees the added SensorPowerSupply property.
        /// </summary>
        public new static readonly PersistedElementDefinition<DmsXtranAuxiliaryInputChannel> PersistanceDefinition;

        #endregion Fields

        #region Constructors

        static DmsXtranAuxiliaryInputChannel()
        {
            var elementTypeName = "DmsXtranAuxiliaryInputChannel";

            // Persisting and loading read and write the setting through these two lambdas, so they
            // go through the SensorPowerSupply property.
            IPropertyDefinition<DmsXtranAuxiliaryInputChannel>[] objectDefinitions =
            {
                new ObjectDefinition<DmsXtranAuxiliaryInputChannel, DmsXtranAuxiliaryInputSensorPowerSupply>("SensorPowerSupply", inputChannel =>
                    inputChannel.SensorPowerSupply, (inputChannel, sensorPowerSupply) => inputChannel.SensorPowerSupply = sensorPowerSupply, true)
            };

            PersistanceDefinition = new PersistedElementDefinition<DmsXtranAuxiliaryInputChannel>(
                elementTypeName, objectDefinitions, DmsXtranInputChannel.PersistanceDefinition);
        }

        protected DmsXtranAuxiliaryInputChannel()
        {
            // Only this constructor adds the state entities; the Guid overload leaves
            // StateEntities as the base constructor sets it up.
            this.CreateStateEntities();
        }

        protected DmsXtranAuxiliaryInputChannel(Guid id) : base(id)
        {
        }

        #endregion Constructors

        #region Properties

        public DmsXtranAuxiliaryInputSensorPowerSupply SensorPowerSupply { get; set; }

        public override IElementDefinition ElementDefinition
        {
            get { return PersistanceDefinition; }
        }

        #endregion Properties

        #region Methods

        protected override void CopyFrom(ConfigurationNode sourceNode, ConfigCloneManager cloneManager)
        {
            base.CopyFrom(sourceNode, cloneManager);

            // A source of another node type is skipped without error, so SensorPowerSupply keeps
            // its current value after the base copy.
            var sourceDmsXtranAuxiliaryInputChannel = sourceNode as DmsXtranAuxiliaryInputChannel;
            if (sourceDmsXtranAuxiliaryInputChannel != null)
            {
                this.SensorPowerSupply = sourceDmsXtranAuxiliaryInputChannel.SensorPowerSupply;
            }
        }

        private void CreateStateEntities()
        {
            this.StateEntities.Add(new LantariaGenericStateEntity(DmsStatesDefinitionProvider.SensorPowerSupplyStatus.Definition));
            this.StateEntities.Add(new LantariaGenericStateEntity(DmsStatesDefinitionProvider.SensorOkStatus.Definition));
            this.StateEntities.Add(new LantariaGenericStateEntity(DmsStatesDefinitionProvider.SensorBypassStatus.Definition));
        }

        #endregion Methods
    }
}
