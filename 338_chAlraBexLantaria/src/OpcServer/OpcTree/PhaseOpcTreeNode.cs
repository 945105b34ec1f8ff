/*
 * Publishes the phase part of a vector data entity as a measurement node tagged "Phase".
 * Rectifier, physical quantity and display range are read from the phase members of the
 * IVectorDataEntity configuration. GetValue publishes the phase of each vector data item's value,
 * and the initial value is a scalar zero.
 */
namespace ch.AlraBex.Lantaria.OpcServer.OpcTree
{
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.OpcServer.Configuration;

    /// <inheritdoc/>
	public class PhaseOpcTreeNode : MeasurementOpcTreeNode
    {
        #region private constants

        /// <summary>
        /// Local tag name passed to the base constructor.
        /// </summary>
        private const string LOCAL_TAG_NAME = "Phase";

        #endregion private constants

        #region constructors

        /// <inheritdoc/>
		protected internal PhaseOpcTreeNode(IConfigurationNode configuration, ConfigurationView view, OpcTreeNode parent, OpcServerConfiguration opcServerConfiguration)
            : base(configuration, view, parent, LOCAL_TAG_NAME, opcServerConfiguration)
        {
        }

        #endregion constructors

        #region public properties

        /// <inheritdoc/>
        protected override Rectifier MeasuredRectifier
        {
            get { return GetConfigurationAs<IVectorDataEntity>().PhaseMeasuredDataRectifier; }
        }

        /// <inheritdoc/>
        public override PhysicalQuantity PhysicalQuantity
        {
            get { return GetConfigurationAs<IVectorDataEntity>().PhasePhysicalQuantity; }
        }

        /// <inheritdoc/>
        public override Rectifier PreferredRectifier
        {
            // Uses the server-wide PhaseRectifier only when the configured phase quantity is the
            // Phase physical quantity. For any other quantity it returns null, meaning no
            // preferred rectifier.
            get { return PhysicalQuantity == SystemUnitsProvider.PhysicalQuantities.Phase ? OpcServerConfiguration.PhaseRectifier : null; }
        }

        /// <inheritdoc/>
        public override PhysicalValue MaxFullDisplayValue
        {
            get { return GetConfigurationAs<IVectorDataEntity>().PhaseMaxFullDisplayValue; }
        }

        /// <inheritdoc/>
        public override PhysicalValue MinFullDisplayValue
        {
            get { return GetConfigurationAs<IVectorDataEntity>().PhaseMinFullDisplayValue; }
        }

        #endregion public properties

        #region public methods

        /// <inheritdoc/>
        public override object GetValue(ILantariaDataItem dataItem)
        {
            // dataItem must be an ILantariaVectorDataItem, otherwise the cast throws
            // InvalidCastException. Only the Phase of its Value is converted and published.
            return ConvertToPublished(((ILantariaVectorDataItem)dataItem).Value.Phase);
        }

        /// <inheritdoc/>
        public override object GetInitialValue()
        {
            // The initial value is a float zero, a single scalar matching the one phase value
            // published later.
            return 0.0f;
        }

        #endregion public methods
    }
}
