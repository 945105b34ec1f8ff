/*
 * Pairs an orbit plot model with a time-navigation view model built from that same model. The
 * constructor subscribes to the navigation view model's timestamp event, and
 * OnSelectedTimestampChanged re-raises it with the original sender and arguments, so listeners of
 * this class hear navigation changes. SetBaselineMode and SetWaveformsVisible only assign the
 * given value to the plot model's property.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot;

    #region Usings

    #endregion

    public class OrbitPlotActionBarViewModel : IActionBarViewModel, IPlotTimeNavigationViewModel
    {
        #region Events and Invocators

        /// <summary>
        /// Raised only by forwarding from the navigation view model; nothing else in this class
        /// fires it.
        /// </summary>
        public event EventHandler<EventArgs<DateTime?>> SelectedTimestampChanged;

        #endregion

        #region Public Properties

        public OrbitPlotModel PlotModel { get; }
        public PlotTimeNavigationControlViewModel PlotTimeNavigationControlViewModel { get; }

        #endregion


        #region Constructors

        public OrbitPlotActionBarViewModel(OrbitPlotModel plotModel)
        {
            PlotModel = plotModel;
            PlotTimeNavigationControlViewModel = new PlotTimeNavigationControlViewModel(plotModel);
            PlotTimeNavigationControlViewModel.SelectedTimestampChanged += OnSelectedTimestampChanged;
        }

        #endregion 

        #region Private Methods

        private void OnSelectedTimestampChanged(object sender, EventArgs<DateTime?> e)
        {
            SelectedTimestampChanged?.Invoke(sender, e);
        }

        #endregion

        #region Public Methods

        public void SetBaselineMode(BaselineMode baselineMode)
        {
            PlotModel.BaselineMode = baselineMode;
        }

        public void SetWaveformsVisible(bool visible)
        {
            PlotModel.WaveformsVisible = visible;
        }

        #endregion 

    }
