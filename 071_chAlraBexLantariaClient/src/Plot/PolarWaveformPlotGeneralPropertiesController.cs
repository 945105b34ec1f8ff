namespace ch.AlraBex.Lantaria.Client.Plot
{
    using System;

    /// <summary>
    ///     <see cref="PolarWaveformPlotGeneralPropertiesController" />
    /// </summary>
    public class PolarWaveformPlotGeneralPropertiesController : IPlotPropertiesController
    {
        /// <summary>
        /// The plot and pane are only checked for null and stored; no member here reads them.
        /// </summary>
        private readonly PolarWaveformPlot m_polarPlot;

        private readonly PolarWaveformPlotGeneralPropertiesPane m_pane;

        #region Constructor

        /// <summary>
        ///     Initializes a new instance of the <see cref="PolarWaveformPlotGeneralPropertiesController" /> class.
        /// </summary>
        public PolarWaveformPlotGeneralPropertiesController(PolarWaveformPlot polarPlot,
                                                            PolarWaveformPlotGeneralPropertiesPane pane)
        {
            // Null arguments throw even though the methods below do nothing with them.
            if (polarPlot == null)
            {
                throw new ArgumentNullException(nameof(polarPlot));
            }

            if (pane == null)
            {
                throw new ArgumentNullException(nameof(pane));
            }

            m_polarPlot = polarPlot;
            m_pane = pane;
        }

        #endregion


        #region Apply Changes

        /// <summary>
        /// No settings exist on this pane, so applying changes neither touches the model nor logs
        /// anything.
        /// </summary>
        public void ApplyChanges()
        {
        }

        #endregion


        #region Update GUI

        /// <summary>
        /// Nothing is copied to the pane, so no thread switch is needed.
        /// </summary>
        public void UpdateGui()
        {
        }

        /// <summary>
        ///     Checks for any errors.
        /// </summary>
        public bool CheckErrors()
        {
            // With no fields there is nothing to check, so this never reports an error.
            return false;
        }


        /// <summary>
        ///     Sets the focus to first field with error.
        /// </summary>
        public void SetFocusToFirstFieldWithError()
        {
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // nothing to do
        }

        #endregion
    }
}
