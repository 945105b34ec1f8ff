using ch.AlraBex.Lantaria.Collections;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.Alarms
{
    /// <summary>
    /// Interface IAdaptiveMonitoringTripMultiplierMatrix
    /// </summary>
    public interface IAdaptiveMonitoringTripMultiplierMatrix : IConfigurationNode
    {
        /// <summary>
        /// Gets or sets a value indicating whether [trip multiplier matrix disabled].
        /// </summary>
        /// <value><c>true</c> if [trip multiplier matrix disabled]; otherwise, <c>false</c>.</value>
        bool TripMultiplierMatrixDisabled { get; set; }

        /// <summary>
        /// Gets or sets the multipliers matrix.
        /// </summary>
        /// <value>The multipliers matrix.</value>
        LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixRow> MultipliersMatrix { get; set; }

        /// <summary>
        /// Gets the X max number of limits.
        /// </summary>
        /// <value>The X max number of limits.</value>
        int XMaxNumberOfLimits { get; }

        /// <summary>
        /// Gets the Y max number of limits.
        /// </summary>
        /// <value>The Y max number of limits.</value>
        int YMaxNumberOfLimits { get; }

        /// <summary>
        /// Gets the X min number of limits.
        /// </summary>
        /// <value>The X min number of limits.</value>
        int XMinNumberOfLimits { get; }

        /// <summary>
        /// Gets the Y min number of limits.
        /// </summary>
        /// <value>The Y min number of limits.</value>
        int YMinNumberOfLimits { get; }

        /// <summary>
        /// Gets the coefficient min value.
        /// </summary>
        /// <value>The coefficient min value.</value>
        decimal CoefficientMinValue { get; }

        /// <summary>
        /// Gets the coefficient max value.
        /// </summary>
        /// <value>The coefficient max value.</value>
        decimal CoefficientMaxValue { get; }

        /// <summary>
        /// Gets or sets the X adaptive monitoring input.
        /// </summary>
        /// <value>The X adaptive monitoring input.</value>
        IScalarComponent XAdaptiveMonitoringInput { get; set; }

        /// <summary>
        /// Gets or sets the Y adaptive monitoring input.
        /// </summary>
        /// <value>The Y adaptive monitoring input.</value>
        IScalarComponent YAdaptiveMonitoringInput { get; set; }

        /// <summary>
        /// Gets or sets the X limits information.
        /// </summary>
        /// <value>The X limits information.</value>
        LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixLimitInfo> XLimitsInfo { get; set; }
        /// <summary>
        /// Gets or sets the Y limits information.
        /// </summary>
        /// <value>The Y limits information.</value>
        LantariaObservableCollection<IAdaptiveMonitoringTripMultiplierMatrixLimitInfo> YLimitsInfo { get; set; }
        
        /// <summary>
        /// Adds the row.
        /// </summary>
        void AddRow();

        /// <summary>
        /// Adds the column.
        /// </summary>
        void AddColumn();

        /// <summary>
        /// Removes the row.
        /// </summary>
        /// <param name="rowIndex">Index of the row.</param>
        void RemoveRow(int rowIndex);

        /// <summary>
        /// Removes the column.
        /// </summary>
        /// <param name="columnIndex">Index of the column.</param>
        void RemoveColumn(int columnIndex);
    }
}
