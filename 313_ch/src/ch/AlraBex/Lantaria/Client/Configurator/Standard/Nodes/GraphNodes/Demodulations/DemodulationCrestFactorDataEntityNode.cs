/*
 * Wraps a crest-factor demodulation data entity as a graph node. Property registration adds a flag
 * for custom full-scale display limits plus minimum and maximum display values, each bound to the
 * entity through a getter and a setter delegate, and dependency registration pairs both
 * configuration names with the display value and magnitude names. Both overrides call the base
 * first, so they only add to what the inherited node registers.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Demodulation.Configuration;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.GraphNodes.Demodulations
{
    /// <summary>
    ///   Represents a Graph node class for the DemodulationCrestFactorDataEntity entity type
    /// </summary>
    internal class DemodulationCrestFactorDataEntityNode : DataEntityGraphNode<DemodulationCrestFactorDataEntity>
    {
        #region Constants

        /// <summary>
        /// Names used as keys when registering the properties and dependencies below.
        /// </summary>
        public const string
            MIN_FULL_DISPLAY_VALUE = "MinFullDisplayValue",
            MAX_FULL_DISPLAY_VALUE = "MaxFullDisplayValue",
            USE_CUSTOM_FULL_DISPLAY_VALUES = "UseCustomFullDisplayValues",
            CONFIGURATION_LOWPASS_FILTER = "ConfigurationLowpassFilter",
            CONFIGURATION_INTEGRATION_FACTOR = "ConfigurationIntegrationFactor",
            DISPLAY_VALUE = "DisplayValue",
            MAGNITUDE = "Magnitude";

        #endregion Constants

        #region Constructors

        public DemodulationCrestFactorDataEntityNode(DemodulationCrestFactorDataEntity entity) : base(entity)
        {
        }
        #endregion

        #region Methods

        /// <summary>
        ///   Registers the dependencies.
        /// </summary>
        protected override void RegisterDependencies()
        {
            base.RegisterDependencies();
            // Four pairs in all: each of the two configuration names is paired with both
            // DisplayValue and Magnitude.
            RegisterDependency(CONFIGURATION_LOWPASS_FILTER, DISPLAY_VALUE);
            RegisterDependency(CONFIGURATION_INTEGRATION_FACTOR, DISPLAY_VALUE);
            RegisterDependency(CONFIGURATION_LOWPASS_FILTER, MAGNITUDE);
            RegisterDependency(CONFIGURATION_INTEGRATION_FACTOR, MAGNITUDE);
        }
        protected override void RegisterProperties()
        {
            base.RegisterProperties();

            RegisterProperty( new GenericProperty<DemodulationCrestFactorDataEntity, bool>( this, USE_CUSTOM_FULL_DISPLAY_VALUES, entity => entity.UseCustomFullDisplayValues, (entity, newValue) => entity.UseCustomFullDisplayValues = newValue));
            // The getter reads MinFullDisplayValue while the setter writes
            // CustomMinFullDisplayValue, so a value set here is stored as the custom minimum; the
            // maximum on the next line follows the same split.
            RegisterProperty( new GenericProperty<DemodulationCrestFactorDataEntity, PhysicalValue>(  this, MIN_FULL_DISPLAY_VALUE, entity => entity.MinFullDisplayValue , (entity, newValue) => entity.CustomMinFullDisplayValue = newValue));
            RegisterProperty( new GenericProperty<DemodulationCrestFactorDataEntity, PhysicalValue>(  this, MAX_FULL_DISPLAY_VALUE, entity => entity.MaxFullDisplayValue , (entity, newValue) => entity.CustomMaxFullDisplayValue = newValue));
        }
        #endregion
    }
}
